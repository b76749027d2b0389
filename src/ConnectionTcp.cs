/*
 * Provides a TCP transport for the Connection base class, with all timeouts in milliseconds.
 * Settings are read from and written to a semicolon-separated list. Connect starts an asynchronous
 * connect and polls, pumping window messages, until the socket connects or connectTimeout expires.
 * doReceive waits up to respTimeout for the first bytes, then keeps waiting while more bytes
 * arrive, and reads everything after subByteTimeout of silence. doTransmit and doReceive do
 * nothing, or return null, unless Connect has succeeded.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;

namespace wMBus_Util
{
    public class ConnectionTcp : Connection
    {
        public String adrIP;
        public UInt16 portTCP;
        /// <summary>
        /// Time doReceive waits for the first byte; setTimeOut replaces it.
        /// </summary>
        public Int32 respTimeout;
        public Int32 connectTimeout;
        public Int32 afterConnectTimeout;
        /// <summary>
        /// Gap with no new bytes that marks the end of a received packet.
        /// </summary>
        public Int32 subByteTimeout;

        TcpClient tcpClient;
        IAsyncResult iAsRes;

        public ConnectionTcp()
        {
            typeCon = TypeCon.typeConTCP;
            adrIP = "0.0.0.0";
            portTCP = 10001;
            respTimeout = 6000;
            connectTimeout = 6000;
            afterConnectTimeout = 20;
            subByteTimeout = 50;
        }

        private void ConnectCallback(IAsyncResult ar)
        {
            if (ar.IsCompleted) { };
        }

        public override bool LoadFromStrList(string[] par, Int32 idx)
        {
            // Expects the type name, then six values in SaveToString order, so with idx 0 the
            // array needs at least seven elements.
            if (!par[idx].Equals(typeCon.ToString())) return false;
            if (par.Length < idx + 7) return false;
            this.adrIP = par[idx+1];
            if (!UInt16.TryParse(par[idx + 2], out portTCP)) return false;
            if (!Int32.TryParse(par[idx + 3], out respTimeout)) return false;
            if (!Int32.TryParse(par[idx + 4], out connectTimeout)) return false;
            if (!Int32.TryParse(par[idx + 5], out afterConnectTimeout)) return false;
            if (!Int32.TryParse(par[idx + 6], out subByteTimeout)) return false;
            return true;
        }

        public override string SaveToString(bool noname)
        {
            // Field order here must match the indices LoadFromStrList reads.
            return base.SaveToString(noname)+";"+adrIP+";"+portTCP+";"+respTimeout+";"+connectTimeout+";"+afterConnectTimeout+";"+subByteTimeout;
        }

        public override bool Connect()
        {
            // Drops any previous client so each attempt starts with a fresh TcpClient.
            Disconnect();
            tcpClient = new TcpClient();
            try
            {
                iAsRes = tcpClient.BeginConnect(adrIP, portTCP, new AsyncCallback(ConnectCallback), tcpClient);
                int tck = Environment.TickCount;
                // Subtracting tick counts as Int32 stays correct even when Environment.TickCount
                // wraps around.
                while (Environment.TickCount - tck < connectTimeout)
                {
                    Application.DoEvents();
                    // Once connected, the code pauses afterConnectTimeout/5 times for 5 ms each.
                    // The default of 20 gives four pauses, and values below 5 give none.
                    if (tcpClient.Connected)
                    {
                        // after connect timeout
                        for (int i = 0; i < (afterConnectTimeout / 5); i++)
                        {
                            Application.DoEvents();
                            System.Threading.Thread.Sleep(5);
                        }
                        return true;
                    }
                    System.Threading.Thread.Sleep(2);
                }
                // On timeout the pending client is closed, so IsConnected reports false.
                Disconnect();
                return false;
            }
            catch { Disconnect(); return false; }
        }

        public override bool Disconnect()
        {
            if (tcpClient == null)
                return true;
            try
            {
                tcpClient.Client.Disconnect(false);
                if (tcpClient.Connected)
                {
                    tcpClient.Client.Disconnect(false);
                }
            }
            catch {
                try { if (tcpClient.Connected) { tcpClient.Client.Disconnect(false); } }
                catch { };
            }
            // Closes and clears the client even if the shutdown attempts threw, so later calls see
            // no connection.
            tcpClient.Close();
            tcpClient = null;
            return true;
        }

        public override bool IsConnected()
        {
            if (tcpClient == null) return false;
            return tcpClient.Connected;
        }

        public override void doTransmit(byte[] buf, Int32 offset, Int32 count)
        {
            if (tcpClient == null) return;
            if (!tcpClient.Connected) return;
            Byte[] sendbuf = new Byte[count];
            Array.Copy(buf, offset, sendbuf, 0, count);
            // Copies the requested slice first, because Send(byte[]) sends the whole array.
            tcpClient.Client.Send(sendbuf);
        }

        public override byte[] doReceive()
        {
            if (!IsConnected()) return null;
            Int32 inCount = 0;
            Int32 tcktrg = Environment.TickCount;
            // wait for beginning of incoming packet
            while (Environment.TickCount - tcktrg < respTimeout)
            {
                Application.DoEvents();
                inCount = tcpClient.Available;
                if (inCount != 0) break;
                System.Threading.Thread.Sleep(2);
            }
            // Nothing arrived within respTimeout, which is reported the same way as not being
            // connected.
            if (inCount == 0) return null;
            tcktrg = Environment.TickCount;
            // wait for the end of packet (i.e. receive whole packet in waiting time)
            while (Environment.TickCount - tcktrg < subByteTimeout)
            {
                Application.DoEvents();
                // Each increase restarts the silence timer. With subByteTimeout 50, bytes arriving
                // every 30 ms keep the wait going.
                if (inCount < tcpClient.Available)
                {
                    inCount = tcpClient.Available;
                    tcktrg = Environment.TickCount;
                }
                System.Threading.Thread.Sleep(2);
            }
            Byte[] ret = new Byte[inCount];
            // Buffer size is the last observed count, and Receive reads up to that many bytes.
            tcpClient.Client.Receive(ret);
            return ret;
        }

        public override void Prepare()
        {
        }

        /// <summary>
        /// Returns the previous timeout so the caller can restore it later.
        /// </summary>
        public override Int32 setTimeOut(Int32 tm_out)
        {
            Int32 curr = respTimeout;
            respTimeout = tm_out;
            return curr;
        }
    }
}
