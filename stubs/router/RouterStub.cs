// Stand-in for the real wM-Bus router device: answers RoutDrv's frames from a text data file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RouterStub
{
    public class Router
    {
        static readonly Dictionary<string, int> Names = new Dictionary<string, int>
        {
            {"fReadPrm", 3}, {"fReadEX", 4}, {"fOffProtect", 31}, {"fOnProtect", 32},
            {"fChangeMode", 100}, {"fSetTransit", 101}, {"fSendToHost", 102},
            {"tpMain", 0}, {"tpHostPrm", 1}, {"tpNode", 2}, {"tpEndPoint", 3}, {"tpRSSI", 4},
            {"tpMinRSSI", 5}, {"tpWMNode", 6}, {"tpOldWmTimeout", 7}, {"tpDevID", 17},
            {"tpSN", 18}, {"tpSoftVer", 20}, {"tpNetAdr", 21}, {"tpPortCfg", 23}
        };

        readonly Dictionary<int, byte[]> mem = new Dictionary<int, byte[]>();
        readonly Dictionary<uint, string> meters = new Dictionary<uint, string>();
        readonly object lk = new object();
        readonly List<Socket> clients = new List<Socket>();
        TcpListener listener;

        static int Key(int func, int prm, int idx) { return (func << 16) | (prm << 8) | idx; }

        static int Num(string s)
        {
            int v;
            return int.TryParse(s, out v) ? v : Names[s];
        }

        public Router(string dataFile)
        {
            int n = 0;
            foreach (var raw in File.ReadAllLines(dataFile))
            {
                n++;
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                var w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    if (w[0] == "meter")
                        meters[uint.Parse(w[1], NumberStyles.HexNumber)] = w[2];
                    else
                    {
                        if (w[3] != "=") throw new FormatException();
                        mem[Key(Num(w[0]), Num(w[1]), int.Parse(w[2]))] =
                            w.Skip(4).Select(h => byte.Parse(h, NumberStyles.HexNumber)).ToArray();
                    }
                }
                catch (Exception)
                {
                    throw new FormatException(dataFile + ":" + n + ": bad line: " + raw);
                }
            }
        }

        public int Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public void Stop()
        {
            listener.Stop();
            lock (clients)
                foreach (var s in clients) s.Close();
        }

        void Accept()
        {
            while (true)
            {
                Socket s;
                try { s = listener.AcceptSocket(); }
                catch (Exception) { return; }
                lock (clients) clients.Add(s);
                new Thread(() => Serve(s)) { IsBackground = true }.Start();
            }
        }

        // Collects bytes until the line is quiet for 20 ms, then answers them as one request.
        void Serve(Socket s)
        {
            var buf = new List<byte>();
            var tmp = new byte[4096];
            try
            {
                while (true)
                {
                    if (s.Poll(20000, SelectMode.SelectRead))
                    {
                        int n = s.Receive(tmp);
                        if (n == 0) break;
                        buf.AddRange(tmp.Take(n));
                    }
                    else if (buf.Count > 0)
                    {
                        var reply = Handle(buf.ToArray());
                        buf.Clear();
                        if (reply != null) s.Send(reply);
                    }
                }
            }
            catch (Exception) { }
            s.Close();
            lock (clients) clients.Remove(s);
        }

        public static ushort Crc(byte[] b, int len)
        {
            int crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= b[i];
                for (int j = 0; j < 8; j++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
            }
            return (ushort)crc;
        }

        static ushort Tail(byte[] f) { return (ushort)(f[f.Length - 2] | f[f.Length - 1] << 8); }

        // Appends a CRC (inverted when inv) to body.
        static byte[] Seal(IEnumerable<byte> body, bool inv)
        {
            var b = body.Concat(new byte[2]).ToArray();
            var c = Crc(b, b.Length - 2);
            if (inv) c = (ushort)~c;
            b[b.Length - 2] = (byte)c;
            b[b.Length - 1] = (byte)(c >> 8);
            return b;
        }

        byte[] Handle(byte[] f)
        {
            try
            {
                lock (lk) return Unwrap(f);
            }
            catch (Exception) { return null; }
        }

        byte[] Unwrap(byte[] f)
        {
            if (f.Length < 6) return null;
            // MAC filter frame: FF 7F 01 len cnt MAC[8] body ~crc
            if (f.Length >= 15 && f[0] == 0xFF && f[1] == 0x7F && f[2] == 1 && f[3] == f.Length
                && Tail(f) == (ushort)~Crc(f, f.Length - 2))
            {
                var r = Unwrap(Seal(new byte[] { 0 }.Concat(f.Skip(13).Take(f.Length - 15)), false));
                if (r == null) return null;
                var head = f.Take(13).ToArray();
                head[3] = (byte)(13 + r.Length - 3 + 2);
                return Seal(head.Concat(r.Skip(1).Take(r.Length - 3)), true);
            }
            if (Tail(f) != Crc(f, f.Length - 2)) return null;
            // SSDU master frame: 0 2 len(2) exch 0 15 01 port bodylen tmo(2) body crc
            if (f.Length >= 14 && f[1] == 2 && f[2] + f[3] * 256 == f.Length)
            {
                var r = Unwrap(f.Skip(12).Take(f.Length - 14).ToArray());
                if (r == null) return null;
                int total = 9 + r.Length + 2;
                var head = new byte[] { 0, 2, (byte)total, (byte)(total >> 8), f[4], f[5], f[6], 0, (byte)r.Length };
                return Seal(head.Concat(r), false);
            }
            return Plain(f);
        }

        static byte[] Ok(byte[] f, byte[] data)
        {
            return Seal(new byte[] { 0, f[1], f[2], f[3] }.Concat(data), false);
        }

        static byte[] Err(byte[] f, byte code)
        {
            return Seal(new byte[] { 0, (byte)(f[1] | 0x80), code }, false);
        }

        byte[] Plain(byte[] f)
        {
            int func = f[1], prm = f[2], idx = f[3];
            var data = f.Skip(4).Take(f.Length - 6).ToArray();
            byte[] block;
            switch (func)
            {
                case 3:
                case 4:
                    return Ok(f, mem.TryGetValue(Key(func, prm, idx), out block) ? block : new byte[0]);
                case 100:
                case 101:
                    if (!mem.TryGetValue(Key(3, 0, 0), out block) || block.Length < 2)
                    {
                        Array.Resize(ref block, 2);
                        mem[Key(3, 0, 0)] = block;
                    }
                    block[func - 100] = (byte)idx;
                    return Ok(f, new byte[0]);
                case 102:
                    return RfMeterKnown(data) ? Ok(f, new byte[] { 0x80 }) : null;
                case 31:
                case 32:
                    string pass;
                    uint sn;
                    if (data.Length < 8) return Err(f, 1);
                    if (!uint.TryParse(Encoding.ASCII.GetString(data, 0, 8), NumberStyles.HexNumber, null, out sn)
                        || !meters.TryGetValue(sn, out pass)) return null;
                    return Encoding.ASCII.GetString(data, 8, data.Length - 8) == pass ? Ok(f, new byte[0]) : Err(f, 1);
                default:
                    return Err(f, 1);
            }
        }

        // Is the meter ID inside an RF frame (built as TaskSetRfNode does for this version) known?
        bool RfMeterKnown(byte[] d)
        {
            byte[] v;
            float ver = mem.TryGetValue(Key(3, 20, 0), out v) ? v[1] + v[0] / 100f : 0;
            int pathLen = d[0] - 0x60 + 2;
            if (ver >= 3)
                return meters.ContainsKey(BitConverter.ToUInt32(d, 3 + pathLen * 2));
            if (ver < 2) return false;
            int p = 1 + pathLen;
            uint id = (uint)(d[p] | d[p + 1] << 8 | d[p + 2] << 16);
            return meters.Keys.Any(m => (m & 0xFFFFFF) == id);
        }

        static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: RouterStub.exe PORT DATAFILE");
                Environment.Exit(2);
            }
            var r = new Router(args[1]);
            Console.WriteLine("listening on 127.0.0.1:" + r.Start(int.Parse(args[0])));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
