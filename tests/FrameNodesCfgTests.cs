/*
 * Builds the parametrization task list from the sample router and runs it. Read must make ten
 * tasks, address and radio tasks for the nodes, with path, network, power level and key-use values
 * filled in. Write must then mark each row done or failed, ending on node 5's radio task.
 */
using Xunit;

namespace wMBus_Util.Tests
{
    public class FrameNodesCfgTests
    {
        [Fact]
        public void ReadListsTasksPerNode()
        {
            RouterStub.Router router;
            var rd = Stand.Driver(out router);
            var frame = new FrameNodesCfg();
            frame.Read(rd);
            router.Stop();

            // Task 4 sets address 30, and task 5 is the radio task for node 3, whose path ends at
            // 30. Task 9's node has an empty path.
            Assert.Equal(10, frame.tasks.Count);
            var adr = (TaskSetWmAdr)frame.tasks[4];
            var rf = (TaskSetRfNode)frame.tasks[5];
            Assert.Equal(30, adr.NetAdr);
            Assert.Equal(3, rf.idxNode);
            Assert.Equal(0x3456789Au, rf.myNode.ID);
            Assert.Equal(3.05f, rf.routSoftVer);
            Assert.Equal("0->10->20->30", rf.PathToNode.ToString());
            Assert.Equal(0, ((TaskSetRfNode)frame.tasks[9]).PathToNode.len);
            Assert.Equal(new byte[] { 5, 7, 0 }, new[] { rf.NetNum, rf.PaLevel, rf.RfUseKey });
            // Each list row must be the text of its task.
            Assert.Equal(rf.ToString(), frame.lbTasks.Items[5]);
        }

        [Fact]
        public void WriteMarksRowsDoneOrFailed()
        {
            RouterStub.Router router;
            var rd = Stand.Driver(out router);
            var frame = new FrameNodesCfg();
            frame.Read(rd);
            foreach (var task in frame.tasks)
            {
                var adr = task as TaskSetWmAdr;
                if (adr != null) adr.RsTmOut = 1;
                else ((TaskSetRfNode)task).RsTmOut = 1;
            }
            ((TaskSetWmAdr)frame.tasks[2]).RsTmOut = 0; // node 2's meter refuses the default password: no dialog
            rd.setTimeOut(100);
            frame.Write(rd);
            router.Stop();

            Assert.StartsWith("[ошибка] ", (string)frame.lbTasks.Items[0]);
            Assert.StartsWith("[выполнено] ", (string)frame.lbTasks.Items[1]);
            Assert.StartsWith("[выполнено] ", (string)frame.lbTasks.Items[3]);
            Assert.StartsWith("[ошибка] ", (string)frame.lbTasks.Items[5]);
            // OpName keeps the name of the last operation run, here node 5's radio task.
            Assert.Equal("Узел 5: параметризация радиомодуля", rd.OpName);
        }
    }
}
