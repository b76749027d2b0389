/*
 * Turns the device's node table into a list of setup tasks and runs them. Read gets nodes through
 * FrameNode.ReadNodes and adds two tasks per node, first TaskSetWmAdr and then TaskSetRfNode.
 * TaskSetRfNode carries the main path plus the host's radio parameters. Write runs the tasks in
 * order and rewrites each list line with its result.
 */
using System.Collections.Generic;

namespace wMBus_Util
{
    public partial class FrameNodesCfg : BazeFrame
    {
        /// <summary>
        /// Each task's index matches its line in lbTasks, and Write relies on that to update lines
        /// in place. Read refills both.
        /// </summary>
        public List<TaskBaze> tasks = new List<TaskBaze>();

        public FrameNodesCfg()
        {
            InitializeComponent();
            isR = true;
            isW = true;
            isC = false;
        }

        public override void Read(RoutDrv rd)
        {
            rd.OpName = "Чтение списка узлов";
            tasks.Clear();
            lbTasks.Items.Clear();
            float ver;
            MHostPrm host;
            MNode[] nodes = FrameNode.ReadNodes(rd, out ver, out host);
            if (nodes == null)
            {
                lbTasks.Items.Add("Ошибка чтения списка узлов" + Fault(rd, TypeFunc.fReadPrm));
                return;
            }
            for (int i = 1; i <= nodes.Length; i++)
            {
                // The node's NetAdr is cast to byte.
                tasks.Add(new TaskSetWmAdr { NetAdr = (byte)nodes[i - 1].NetAdr, idxNode = i, myNode = nodes[i - 1], routSoftVer = ver });
                tasks.Add(new TaskSetRfNode { PathToNode = MPathToNode.GetMainPath(nodes, i), NetNum = host.NetNum, PaLevel = host.PaRfLevel,
                    RfUseKey = host.RfUseKey, RfKey = host.RfKey, idxNode = i, myNode = nodes[i - 1], routSoftVer = ver });
            }
            foreach (TaskBaze task in tasks)
                lbTasks.Items.Add(task.ToString());
        }

        public override void Write(RoutDrv wr)
        {
            for (int i = 0; i < tasks.Count; i++)
            {
                if (tasks[i] is TaskSetRfNode)
                    wr.OpName = "Узел " + tasks[i].idxNode + ": параметризация радиомодуля";
                // If Read has not filled tasks, the loop does nothing. Update repaints the list
                // after each task so progress shows while later tasks run.
                lbTasks.Items[i] = (tasks[i].Run(wr) ? "[выполнено] " : "[ошибка] ") + tasks[i];
                lbTasks.Update();
            }
        }
    }
}
