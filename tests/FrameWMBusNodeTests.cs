/*
 * Tests the node and network frames against the stub router that Stand.Driver starts from its
 * sample file and joins over TCP. Each test has a frame read through the RoutDrv and stops the
 * router, then checks the frame's list box text or the CSV it saves.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace wMBus_Util.Tests
{
    public class FrameWMBusNodeTests
    {
        [Fact]
        public void ReadListsRecordsOfAllRepliesAndSavesCsv()
        {
            RouterStub.Router router;
            var rd = Stand.Driver(out router);
            var frame = new FrameWMBusNode();
            frame.Read(rd);
            // The router is stopped before any assertion runs, so a failing assert cannot leave it
            // running.
            router.Stop();

            var items = frame.lbNodes.Items.Cast<string>().ToArray();
            Assert.Equal(3, items.Length);
            Assert.StartsWith("SerNum:11223344; Man:KAM; TypeDev:Water", items[0]);
            Assert.StartsWith("SerNum:55667788; Man:ELS; TypeDev:Gas", items[1]);
            Assert.StartsWith("SerNum:99AABBCC; Man:DME; TypeDev:Water", items[2]);

            var path = Path.GetTempFileName();
            frame.SaveCSV(path);
            var lines = File.ReadAllLines(path);
            // The temp file is deleted before comparing, so a failed comparison leaves nothing
            // behind.
            File.Delete(path);
            // The CSV is the header row, then one semicolon-separated row per node in the same
            // order as the list.
            Assert.Equal(new[] { WMNode.GetHeaderCSV(), "11223344;KAM;Water;27;1700000000;44",
                "55667788;ELS;Gas;4;1700000600;30", "99AABBCC;DME;Water;10;1700001200;48" }, lines);
        }

        [Fact]
        public void UnregisteredClearIsRefusedInTheList()
        {
            RouterStub.Router router;
            var rd = Stand.Driver(out router);
            var frame = new FrameWMBusNode();
            frame.Read(rd);
            frame.Clear(rd);
            router.Stop();

            // After the refused clear, the driver's last response state is trBadResp.
            Assert.Equal(TypeResponse.trBadResp, rd.TpRes);
            // The three node entries stay in the list and the refusal text is added as a fourth
            // entry at index 3.
            Assert.Equal(4, frame.lbNodes.Items.Count);
            Assert.StartsWith("Очистка не выполнена", (string)frame.lbNodes.Items[3]);
        }

        [Fact]
        public void NetRFsListsEveryModuleHeard()
        {
            RouterStub.Router router;
            var rd = Stand.Driver(out router);
            var frame = new FrameNetRFs();
            frame.Read(rd);
            router.Stop();

            Assert.Equal(new[] {
                "ModID:ABCDEF01; NetNum:5; PaRfLevel:7; RfBaud:2; RfUseKey:0; SoftVer:3",
                "ModID:ABCDEF02; NetNum:6; PaRfLevel:5; RfBaud:2; RfUseKey:1; SoftVer:3" },
                frame.lbNets.Items.Cast<string>().ToArray());
        }
    }
}
