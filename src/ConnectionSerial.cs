/*
 * Implements Connection over a serial port. It keeps the port settings, turns them into a
 * semicolon-separated field list and back, opens a SerialPort with them, and exchanges raw byte
 * frames. The SerialPort is created only in Connect, so doTransmit, doReceive and Prepare need
 * Connect to have run first. doReceive polls the port: it waits up to respTimeout for the first
 * bytes, then keeps collecting until the count stops growing for 50 ms.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;

namespace wMBus_Util
{

    public class ConnectionSerial : Connection
    {


        /// <summary>
        /// Port settings, with their defaults set in the constructor; respTimeout is in
        /// milliseconds.
        /// </summary>
        public string comPort;
        public int comBaud;
        public Parity comParity;
        public StopBits comStopBits;
        public int respTimeout;

        private SerialPort port;

        public ConnectionSerial()
        {
            typeCon = TypeCon.typeConSerial;
            comPort = "COM1";
            comBaud = 9600;
            comParity = Parity.None;
            comStopBits = StopBits.One;
            respTimeout = 3000;
        }

        /// <summary>
        /// Expects par[idx] to be this type's name, followed by five fields: port, baud, parity
        /// (None/Even/Odd), stop bits (One/Two) and timeout. Any mismatch returns false, but fields
        /// parsed before the failure keep their new values.
        /// </summary>
        public override bool LoadFromStrList(string[] par, int idx)
        {
            if (par[idx].Equals(typeCon.ToString()) == false) return false;
            if (par.Length < idx + 6) return false;
            comPort = par[idx + 1];
            if (int.TryParse(par[idx + 2], out comBaud) == false) return false;
            if (par[idx + 3].Equals(Parity.None.ToString()))
                comParity = Parity.None;
            else
                if (par[idx + 3].Equals(Parity.Even.ToString())) comParity = Parity.Even;
                else
                    if (par[idx + 3].Equals(Parity.Odd.ToString())) comParity = Parity.Odd;
                    else return false;
            if (par[idx + 4].Equals(StopBits.One.ToString()))
                comStopBits = StopBits.One;
            else
                if (par[idx + 4].Equals(StopBits.Two.ToString())) comStopBits = StopBits.Two;
                else return false;
            if (int.TryParse(par[idx + 5], out respTimeout) == false) return false;
            return true;
        }

        public override string SaveToString(bool noname)
        {
            // Writes the fields in the order LoadFromStrList reads them; the defaults give
            // "...;COM1;9600;None;One;3000" after the base part.
            return base.SaveToString(noname) + ";" + comPort + ";" + comBaud.ToString() + ";" + comParity.ToString() + ";" + comStopBits.ToString() + ";" + respTimeout.ToString();
        }

        /// <summary>
        /// Reuses one SerialPort and closes it first so the new settings can be applied. Any
        /// exception, such as a missing or busy port, becomes false.
        /// </summary>
        public override bool Connect()
        {
            if (port == null) port = new SerialPort();
            try
            {
                if (port.IsOpen) port.Close();
                port.PortName = comPort;
                port.BaudRate = comBaud;
                port.Parity = comParity;
                port.RtsEnable = true;
                port.DtrEnable = true;
                port.StopBits = comStopBits;
                port.Open();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public override bool Disconnect()
        {
            try
            {
                port.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public override bool IsConnected()
        {
            if (port == null) return false;
            return port.IsOpen;
        }

        public override void doTransmit(byte[] buf, int offset, int count)
        {
            port.Write(buf, offset, count);
        }

        /// <summary>
        /// For example, with respTimeout 3000: 10 bytes arrive at 100 ms, then 5 more at 120 ms,
        /// which restarts the 50 ms window; after 50 ms of silence all 15 are read. Returns null if
        /// nothing arrives within respTimeout, or if more than 256 bytes pile up.
        /// </summary>
        public override byte[] doReceive()
        {
            int num_rcv = 0;
            int tmr = Environment.TickCount;
            while ((Environment.TickCount - tmr) < respTimeout)
            {
                // Lets the form process its messages while this loop blocks the calling thread.
                System.Windows.Forms.Application.DoEvents();
                if (port.BytesToRead > 0)
                {
                    num_rcv = port.BytesToRead;
                    break;
                }
                Thread.Sleep(2);
            }
            if (num_rcv == 0) return null;
            tmr = Environment.TickCount;
            while ((Environment.TickCount - tmr) < 50)
            {
                System.Windows.Forms.Application.DoEvents();
                if (num_rcv < port.BytesToRead)
                {
                    num_rcv = port.BytesToRead;
                    tmr = Environment.TickCount;  // продолжаем прием
                }
                Thread.Sleep(2);
                if (num_rcv > 256) return null;
            }
            byte[] data = new byte[num_rcv];
            port.Read(data, 0, num_rcv);
            return data;
        }

        /// <summary>
        /// Drops leftover bytes so the next doReceive sees only the new reply.
        /// </summary>
        public override void Prepare()
        {
            port.DiscardInBuffer();
            port.DiscardOutBuffer();
        }

        /// <summary>
        /// Returns the previous timeout so the caller can put it back later.
        /// </summary>
        public override int setTimeOut(int tm_out)
        {
            int oldTout = respTimeout;
            respTimeout = tm_out;
            return oldTout;
        }

    }

}
