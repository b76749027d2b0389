/*
 * Checks RoutDrv's CRC, request framing, reply parsing and failure states against a one-shot
 * loopback peer, and checks that DASRegister rejects an unverified key. Exchange runs one driver
 * call per peer and hands back the driver, the raw request and the call's result.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace wMBus_Util.Tests
{
    public class RoutDrvTests
    {
        // A peer on loopback that takes one request and answers with the given bytes (or nothing).
        private static byte[] Exchange(byte[] reply, Func<RoutDrv, byte[]> call, out RoutDrv rd, out byte[] request, bool ssdu = false)
        {
            // Port 0 lets the OS pick a free port, which is then read back from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            byte[] got = null;
            var peer = new Thread(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var buf = new byte[256];
                    // The request is captured from a single read of at most 256 bytes.
                    int n = client.GetStream().Read(buf, 0, buf.Length);
                    got = new byte[n];
                    Array.Copy(buf, got, n);
                    if (reply != null) client.GetStream().Write(reply, 0, reply.Length);
                    // The socket stays open past the 300 ms response timeout, so a missing reply
                    // shows up as a timeout rather than as a closed connection.
                    Thread.Sleep(500);
                }
            });
            peer.Start();
            var con = Stand.Tcp(((IPEndPoint)listener.LocalEndpoint).Port);
            con.respTimeout = 300;
            // In SSDU mode the TCP connection is wrapped as the transit connection under
            // ConnectionSsdu.
            Connection link = ssdu ? new ConnectionSsdu { transitConnection = con } : (Connection)con;
            Assert.True(link.Connect());
            rd = new RoutDrv(link);
            var res = call(rd);
            // The join comes before got is read, because the peer thread is the one that assigns
            // it.
            peer.Join();
            listener.Stop();
            request = got;
            return res;
        }

        private static byte[] WithCrc(params byte[] body)
        {
            var frame = new byte[body.Length + 2];
            Array.Copy(body, frame, body.Length);
            var crc = RoutDrv.getCRC(frame, body.Length);
            // The CRC is appended low byte first, then high byte.
            frame[body.Length] = (byte)crc;
            frame[body.Length + 1] = (byte)(crc >> 8);
            return frame;
        }

        [Fact]
        public void CrcIsModbus()
        {
            // 0x4B37 is the CRC-16/MODBUS check value of "123456789", and the count of 9 keeps the
            // trailing "xx" out of the sum.
            Assert.Equal(0x4B37, RoutDrv.getCRC(System.Text.Encoding.ASCII.GetBytes("123456789xx"), 9));
        }

        [Fact]
        public void RequestAndReplyFrames()
        {
            RoutDrv rd;
            byte[] request;
            // The reply repeats the request's four header bytes, and the driver strips them and
            // the CRC, leaving only 5, 3.
            var data = Exchange(WithCrc(0, 3, 20, 0, 5, 3), r => r.PutPrm(TypeFunc.fReadPrm, TypePrm.tpSoftVer, 0, null), out rd, out request);
            Assert.Equal(WithCrc(0, 3, 20, 0), request);
            Assert.Equal(new byte[] { 5, 3 }, data);
            Assert.Equal(TypeResponse.trOk, rd.TpRes);

            // The serial number goes out as its eight ASCII bytes after the header, followed by
            // the data byte, and a header-only reply gives an empty array, not null.
            data = Exchange(WithCrc(0, 31, 0, 1), r => r.PutPrmSn("0000ABCD", TypeFunc.fOffProtect, TypePrm.tpMain, 1, new byte[] { 9 }), out rd, out request);
            Assert.Equal(WithCrc(0, 31, 0, 1, 0x30, 0x30, 0x30, 0x30, 0x41, 0x42, 0x43, 0x44, 9), request);
            Assert.Empty(data);
        }

        [Fact]
        public void FailedExchanges()
        {
            RoutDrv rd;
            byte[] request;
            Func<RoutDrv, byte[]> read = r => r.PutPrm(TypeFunc.fReadPrm, TypePrm.tpMain, 0, null);

            // A function byte with its high bit set is a refused reply: the call returns null and
            // the state is trBadResp.
            Assert.Null(Exchange(WithCrc(0, 0x83, 1), read, out rd, out request));
            Assert.Equal(TypeResponse.trBadResp, rd.TpRes);

            var badCrc = WithCrc(0, 3, 0, 0, 1, 0);
            badCrc[badCrc.Length - 1] ^= 0xFF;
            Assert.Null(Exchange(badCrc, read, out rd, out request));
            Assert.Equal(TypeResponse.trBadResp, rd.TpRes);

            // The CRC is valid, but the third header byte is 1 where the accepted reply shape has
            // 0, so the reply is rejected.
            Assert.Null(Exchange(WithCrc(0, 3, 1, 0, 1, 0), read, out rd, out request));
            Assert.Equal(TypeResponse.trBadResp, rd.TpRes);

            Assert.Null(Exchange(null, read, out rd, out request));
            Assert.Equal(TypeResponse.trNoResp, rd.TpRes);

            // A bare frame sent back over the SSDU link counts as no response, not as a bad one.
            Assert.Null(Exchange(WithCrc(0, 2, 7, 0, 0), read, out rd, out request, true));
            Assert.Equal(TypeResponse.trNoResp, rd.TpRes);
        }

        [Fact]
        public void UnverifiedKeyIsRefusedAndWritesStayOff()
        {
            var ini = Path.ChangeExtension(Application.ExecutablePath, "ini");
            // The ini file is deleted first, so the File.Exists check proves SaveToIni wrote
            // nothing.
            File.Delete(ini);
            var reg = new DASRegister();
            Assert.False(reg.SetKey(new[] { 1, 2, 3 }));
            Assert.False(reg.SaveToIni());
            Assert.False(File.Exists(ini));
            Assert.Equal(0, reg.GetWriteKey());
            Assert.Equal(0, reg.GetClearKey());
        }
    }
}
