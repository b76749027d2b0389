/*
 * Checks the node frames against a local router from Stand.Driver: FrameNode's list of the host,
 * node paths and end points; its refusals to write or clear from an unregistered program; saving
 * nodes to an INI file and loading them back; old-format MNode records read at an offset; and
 * FrameRSSI marking levels below the minimum.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace wMBus_Util.Tests
{
    public class FrameNodeTests
    {
        private static FrameNode ReadSample()
        {
            RouterStub.Router router;
            var frame = new FrameNode();
            frame.Read(Stand.Driver(out router));
            // The router is stopped before returning, so callers inspect only what was already
            // read.
            router.Stop();
            return frame;
        }

        [Fact]
        public void ReadListsHostNodesPathsAndEndPoints()
        {
            var rows = ReadSample().lbNodes.Items.Cast<string>().ToArray();
            // Eight rows, host first. Row 2 has a two-hop path, row 4 a direct path with an
            // alternate, row 5 a node with no route and MainRef -1, and row 7 the second end
            // point.
            Assert.Equal(8, rows.Length);
            Assert.StartsWith("Хост: NetAdr: 0; ID: 10203040", rows[0]);
            Assert.EndsWith("; Путь: 0->10->20; Доп. путь: Нет маршрта", rows[2]);
            Assert.EndsWith("; Путь: 0->40; Доп. путь: 0->10->40", rows[4]);
            Assert.Contains("MainRef: (-1)", rows[5]);
            Assert.EndsWith("; Путь: Нет маршрта; Доп. путь: Нет маршрта", rows[5]);
            Assert.Equal("Конечное устройство 2: NodeIDX: 2; TypeEP: 0x3", rows[7]);
        }

        [Fact]
        public void WriteAndClearAreRefusedUnregistered()
        {
            RouterStub.Router router;
            var rd = Stand.Driver(out router);
            var frame = new FrameNode();
            frame.Read(rd);
            frame.Write(rd);
            // Only the write's outcome is checked through TpRes. The clear and the RSSI write are
            // checked through their list rows below.
            Assert.Equal(TypeResponse.trBadResp, rd.TpRes);
            frame.Clear(rd);
            var rssi = new FrameRSSI();
            rssi.Write(rd);
            router.Stop();
            var rows = frame.lbNodes.Items.Cast<string>().ToArray();
            // The two refusal messages are the last rows, after those added by Read.
            Assert.Equal("Узел 1 не записан: отказ, программа не зарегистрирована", rows[rows.Length - 2]);
            Assert.Equal("Узлы не очищены: отказ, программа не зарегистрирована", rows[rows.Length - 1]);
            Assert.Equal("Минимальный уровень не записан: отказ, программа не зарегистрирована", rssi.lbRSSI.Items[0]);
        }

        [Fact]
        public void NodesSurviveIniRoundTrip()
        {
            var read = ReadSample();
            var path = Path.GetTempFileName();
            // The file starts with a Node6 section, yet after SaveNodes and LoadNodes exactly the
            // five nodes read must come back, each equal by Compare.
            File.WriteAllText(path, "[Node6]\nNetAdr=60\n");
            read.SaveNodes(path);
            var loaded = new FrameNode();
            loaded.LoadNodes(path);
            Assert.Equal(5, loaded.nodes.Length);
            for (int i = 0; i < 5; i++)
                Assert.True(read.nodes[i].Compare(loaded.nodes[i]));
            Assert.EndsWith("; Путь: 0->10->20; Доп. путь: Нет маршрта", (string)loaded.lbNodes.Items[1]);

            // A file with only a Node2 section must give no nodes at all, not a partial list.
            File.WriteAllText(path, "[Node2]\nNetAdr=20\n");
            loaded.LoadNodes(path);
            Assert.Empty(loaded.nodes);
            File.Delete(path);
        }

        [Fact]
        public void OldNodeIsReadWithinItsRecord()
        {
            // Version 1.05 records: an all-zero 10-byte record must still give GroupMask 0xFFFF,
            // and byte 12 of an 18-byte record becomes snEP. The 4 leading bytes check that the
            // offset is honored.
            Assert.Equal(0xFFFFu, new MNode(new byte[4 + 10], 4, 1.05f).GroupMask);
            var data = new byte[4 + 18];
            data[4 + 12] = 0x2A;
            Assert.Equal(0x2Au, new MNode(data, 4, 1.05f).snEP);
        }

        [Fact]
        public void RssiBelowMinimumIsMarked()
        {
            RouterStub.Router router;
            var frame = new FrameRSSI();
            frame.Read(Stand.Driver(out router));
            router.Stop();
            // -95 and -100 are marked but -85 is not, so the sample's minimum lies between -95 and
            // -85.
            Assert.Equal(new[] { "Узел 1: -60 дБм", "Узел 2: -85 дБм", "Узел 3: -95 дБм - ниже минимума",
                "Узел 4: -70 дБм", "Узел 5: -100 дБм - ниже минимума" }, frame.lbRSSI.Items.Cast<string>());
        }
    }
}
