/*
 * Checks Connection strings. A TCP link and an SSDU link over TCP, each with both values of the
 * third field, must connect to a local router from Stand and read its version. Known strings must
 * save back unchanged, and strings that are short, have an unknown type, a non-numeric port, a
 * missing TCP field or an unknown parity must give null.
 */
using Xunit;

namespace wMBus_Util.Tests
{
    public class ConnectionTests
    {
        [Theory]
        [InlineData("router;0;False;00000000;typeConTCP;127.0.0.1;{0};1000;1000;20;50")]
        [InlineData("router;0;True;0000002A;typeConTCP;127.0.0.1;{0};1000;1000;20;50")]
        [InlineData("router;0;False;00000000;typeConSSDU;2;1000;typeConTCP;127.0.0.1;{0};1000;1000;20;50")]
        [InlineData("router;0;True;0000002A;typeConSSDU;2;1000;typeConTCP;127.0.0.1;{0};1000;1000;20;50")]
        public void ReadsVersionThroughEachConnection(string conString)
        {
            int port;
            // The {0} in each string is replaced by the port that Stand.Start reports.
            var router = Stand.Start(out port);
            var con = Connection.LoadFromString(string.Format(conString, port));
            Assert.True(con.Connect());
            var rd = new RoutDrv(con);
            float ver;
            Assert.True(rd.ReadSoftVer(out ver));
            // The second read checks that another exchange over the same connection also succeeds.
            Assert.True(rd.ReadSoftVer(out ver));
            // 3.05 is what ReadSoftVer derives from the version bytes the local router returns.
            Assert.Equal(3.05f, ver);
            con.Disconnect();
            router.Stop();
        }

        [Theory]
        [InlineData("a;3;True;12345678;typeConSerial;/tmp/ttyRouter;19200;Even;Two;2500")]
        [InlineData("b;0;False;00000000;typeConTCP;127.0.0.1;5020;6000;6000;20;50")]
        [InlineData("c;1;False;00000007;typeConSSDU;3;1500;typeConSerial;COM2;9600;Odd;One;3000")]
        public void SavedStringLoadsBack(string conString)
        {
            // SaveToString(false) must give back the input text exactly, field order and spelling
            // included.
            Assert.Equal(conString, Connection.LoadFromString(conString).SaveToString(false));
        }

        [Theory]
        [InlineData("a;0;False;00000000;typeConTCP")]
        [InlineData("a;0;False;00000000;typeConUSB;127.0.0.1;5020;6000;6000;20;50")]
        [InlineData("a;0;False;00000000;typeConTCP;127.0.0.1;port;6000;6000;20;50")]
        [InlineData("a;0;False;00000000;typeConTCP;127.0.0.1;5020;6000;6000;20")]
        [InlineData("a;0;False;00000000;typeConSerial;COM1;9600;Mark;One;3000")]
        [InlineData("a;0;False;00000000;typeConSSDU;2;1000;typeConUSB;x")]
        public void BadStringIsRefused(string conString)
        {
            Assert.Null(Connection.LoadFromString(conString));
        }
    }
}
