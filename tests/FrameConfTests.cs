/*
 * Runs configuration frames against a local router from Stand.Driver. FrameConf must show the
 * sample host and port settings and version info. It must also refuse a write from an unregistered
 * program while keeping the edited fields. FrameRootRej must write a mode and a transit flag that
 * a fresh frame reads back.
 */
using System.Linq;
using Xunit;

namespace wMBus_Util.Tests
{
    public class FrameConfTests
    {
        [Fact]
        public void ReadShowsSampleHostAndPort()
        {
            RouterStub.Router router;
            var rd = Stand.Driver(out router);
            var f = new FrameConf();
            f.Read(rd);
            router.Stop();
            Assert.Equal(TypeResponse.trOk, rd.TpRes);
            Assert.Equal(new decimal[] { 0, 0x10203040, 5, 7, 2, 0 },
                new[] { f.nudNetAdr, f.nudModID, f.nudNetNum, f.nudPaRfLevel, f.nudRfBaud, f.nudRfUseKey }.Select(n => n.Value));
            Assert.Equal(new decimal[] { 9600, 0, 8, 0, 1 },
                new[] { f.nudBaudrate, f.nudType, f.nudCharLen, f.nudParity, f.nudNumStop }.Select(n => n.Value));
            var info = string.Join("\n", f.lbInfo.Items.Cast<string>());
            Assert.Contains("3.05", info);
            Assert.Contains("0321", info);
            Assert.Contains("00123456", info);
        }

        [Fact]
        public void UnregisteredWriteIsRefusedAndFieldsKept()
        {
            RouterStub.Router router;
            var rd = Stand.Driver(out router);
            var f = new FrameConf();
            f.Read(rd);
            f.nudNetNum.Value = 9;
            f.tbRfKey.Text = "ABCD";
            f.Write(rd);
            // A second frame reads the router afresh, so g shows what the router holds (5) while f
            // keeps what was typed (9).
            var g = new FrameConf();
            g.Read(rd);
            router.Stop();
            // TpRes here reflects g's read, the last exchange made.
            Assert.Equal(TypeResponse.trOk, rd.TpRes);
            Assert.Contains(f.lbInfo.Items.Cast<string>(), s => s.Contains("не зарегистрирована"));
            Assert.Equal(9, f.nudNetNum.Value);
            Assert.Equal("ABCD", f.tbRfKey.Text);
            Assert.Equal(5, g.nudNetNum.Value);
        }

        [Fact]
        public void RootRejWriteChangesModeReadBack()
        {
            RouterStub.Router router;
            var rd = Stand.Driver(out router);
            var f = new FrameRootRej();
            f.nudMode.Value = 3;
            f.cbTransit.Checked = true;
            f.Write(rd);
            // A new frame is used so that mode 3 and the transit flag can only have come back from
            // the router.
            var g = new FrameRootRej();
            g.Read(rd);
            router.Stop();
            Assert.Equal(3, g.nudMode.Value);
            Assert.True(g.cbTransit.Checked);
            Assert.Contains("Режим 3", f.lbInfo.Items.Cast<string>().Last());
        }
    }
}
