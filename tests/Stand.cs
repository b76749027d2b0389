using System.IO;
using wMBus_Util;

namespace wMBus_Util.Tests
{
    /// <summary>
    /// The router's stand-in, loaded from its sample, and a RoutDrv joined to it over TCP.
    /// </summary>
    static class Stand
    {
        public static RouterStub.Router Start(out int port)
        {
            var router = new RouterStub.Router(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "sample.txt"));
            port = router.Start(0);
            return router;
        }

        public static ConnectionTcp Tcp(int port)
        {
            return new ConnectionTcp { adrIP = "127.0.0.1", portTCP = (ushort)port, respTimeout = 1000 };
        }

        public static RoutDrv Driver(out RouterStub.Router router)
        {
            int port;
            router = Start(out port);
            var con = Tcp(port);
            con.Connect();
            return new RoutDrv(con);
        }
    }
}
