/*
 * Base for device connections: subclasses override the virtual transport hooks, while Transmit,
 * Receive and Exchange are shared. When flagMac is set, Transmit wraps an outgoing frame in a
 * 13-byte header and a complemented CRC. That header carries a sequence byte and the ASCII device
 * address. Receive checks and strips that wrapper, then rebuilds the inner frame with a fresh CRC.
 * Exchange calls Prepare, sends, receives, then advances the sequence byte that both directions
 * compare.
 */
using System;
using System.Text;

namespace wMBus_Util
{
    public partial class Connection
    {
        public string conName;
        protected TypeCon typeCon;
        public int errCount;
        public bool flagMac;
        public string macAdr;

        /// <summary>
        /// Sequence byte written into each MAC header and required to match in the reply; being a
        /// byte, it wraps from 255 to 0.
        /// </summary>
        private byte numExch;

        public Connection()
        {
            typeCon = TypeCon.typeConNull;
            conName = "";
            errCount = 0;
            flagMac = false;
            macAdr = "00000000";
            numExch = 0;
        }

        public virtual TypeCon GetTypeCon()
        {
            return typeCon;
        }

        public virtual bool LoadFromStrList(string[] par, int idx)
        {
            return false;
        }

        public virtual string SaveToString(bool noname)
        {
            if (noname)
            {
                return typeCon.ToString();
            }

            // Field order matches what LoadFromString reads back: name, error count, MAC flag,
            // address, then the type name in slot 4.
            return conName + ";" + errCount + ";" + flagMac + ";" + macAdr + ";" + typeCon;
        }

        public virtual bool Connect()
        {
            return false;
        }

        public virtual bool Disconnect()
        {
            return true;
        }

        public virtual bool IsConnected()
        {
            return false;
        }

        public virtual void doTransmit(byte[] buf, int offset, int count)
        {
        }

        public virtual byte[] doReceive()
        {
            return null;
        }

        public void Transmit(byte[] buf, int offset, int count)
        {
            if (flagMac) // MAC filter
            {
                // Length is count + 12 because the 13-byte header replaces the frame's first byte;
                // e.g. count 20 gives 32 bytes: 13 header, 17 body, 2 CRC.
                var newBuf = new byte[3 + 10 + count - 1]; // Заголовок в 13 байт
                var i = 0;
                newBuf[i++] = 0xFF; // sign: byte
                newBuf[i++] = 0x7F; // sign: byte
                newBuf[i++] = 1; // set AES: byte
                // The byte cast keeps only the low 8 bits, while Receive compares this byte with
                // the full received length.
                newBuf[i++] = (byte) newBuf.Length; // Длина всей посылки с заголовком
                newBuf[i++] = numExch;
                Encoding.ASCII.GetBytes(macAdr.PadLeft(8, '0'), // Адрес устройства
                    0, 8, newBuf, i);
                i += 8;
                // Copies from index 1 of buf whatever offset was passed, dropping the first byte
                // and the last two.
                Array.Copy(buf, 1, newBuf, i, count - 3); // Тело фрейма без контрольной суммы
                i += count - 3;

                // Контрольная сумма от фрейма
                var val1 = (ushort) ~RoutDrv.getCRC(newBuf, i); // 2 байта
                newBuf[i++] = (byte) (val1 & 0xFF);
                newBuf[i++] = (byte) ((val1 >> 8) & 0xFF);

                doTransmit(newBuf, 0, newBuf.Length);
            }
            else
            {
                doTransmit(buf, offset, count);
            }
        }

        public byte[] Receive()
        {
            if (flagMac) // MAC filter
            {
                var rbuf = doReceive();
                byte[] newBuf = null;
                // Fifteen bytes is the minimum: a 13-byte header plus the 2-byte CRC.
                if (rbuf != null && rbuf.Length >= 13 + 2) // Заголовок и контрольная сумма
                {
                    // Проверка общей контрольной суммы
                    var val1 = (ushort) (rbuf[rbuf.Length - 2] + rbuf[rbuf.Length - 1]*256);
                    var val2 = (ushort) ~RoutDrv.getCRC(rbuf, rbuf.Length - 2);
                    if (val1 == val2)
                    {
                        // Проверка заголовка
                        if (rbuf[0] != 0xFF) return null;
                        if (rbuf[1] != 0x7F) return null;
                        if (rbuf[2] != 1) return null;
                        if (rbuf.Length != rbuf[3]) return null;
                        if (numExch != rbuf[4]) return null;

                        // E.g. a 32-byte reply gives 20 bytes: a placeholder start byte 0, 17 body
                        // bytes from rbuf[13], and 2 CRC bytes.
                        newBuf = new byte[rbuf.Length - 13 + 1]; // Убрали заголовок с добавленным байтом начала пакета
                        newBuf[0] = 0;
                        Array.Copy(rbuf, 13, newBuf, 1, newBuf.Length - 3);
                        // The inner CRC is stored uncomplemented, unlike the wrapper's, so the
                        // result has the unwrapped frame's layout.
                        var val = RoutDrv.getCRC(newBuf, newBuf.Length - 2); // Контрольная сумма пакета
                        newBuf[newBuf.Length - 2] = (byte) (val & 0xFF);
                        newBuf[newBuf.Length - 1] = (byte) ((val >> 8) & 0xFF);
                    }
                }

                // Stays null when the length or CRC check fails; a header mismatch returns null
                // earlier.
                return newBuf;
            }

            return doReceive();
        }


        public virtual void Prepare()
        {
        }

        public virtual int setTimeOut(int tm_out)
        {
            return 0;
        }

        public void Transmit(byte[] buf)
        {
            if (buf != null)
            {
                Transmit(buf, 0, buf.Length);
            }
        }

        public byte[] Exchange(byte[] buf)
        {
            // The base IsConnected returns false, so the base class returns null without sending.
            if (IsConnected())
            {
                Prepare();
                Transmit(buf, 0, buf.Length);
                var rx = Receive();
                // Incremented after Receive so the reply is checked against the number that was
                // sent; it advances even when rx is null.
                numExch++;
                return rx;
            }

            return null;
        }
    }
}
