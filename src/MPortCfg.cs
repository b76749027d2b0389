using System;

namespace wMBus_Util
{
    /// <summary>
    /// Serial port settings as a 6-byte block, with baudrate little-endian in the first two bytes.
    /// </summary>
    public class MPortCfg
    {
        public UInt16 baudrate;
        public byte type;
        public byte char_len;
        public byte parity;
        public byte num_stop;

        public MPortCfg()
        {
        }

        /// <summary>
        /// data must hold at least 6 bytes. A baudrate above 65535 cannot be represented in this
        /// field.
        /// </summary>
        public MPortCfg(byte[] data)
        {
            baudrate = (UInt16)(data[0] + data[1] * 0x100);
            type = data[2];
            char_len = data[3];
            parity = data[4];
            num_stop = data[5];
        }

        /// <summary>
        /// A null argument is caught by the catch block and reported as not equal, rather than
        /// thrown.
        /// </summary>
        public bool Compare(MPortCfg p_cfg)
        {
            try
            {
                if ((p_cfg.type == type) && (p_cfg.char_len == char_len) && (p_cfg.parity == parity)
                    && (p_cfg.num_stop == num_stop) && (p_cfg.baudrate == baudrate))
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        public byte[] ToByteArray()
        {
            byte[] pdu = new byte[6];
            int i = 0;
            pdu[i++] = (byte)(baudrate);
            pdu[i++] = (byte)(baudrate >> 8);
            pdu[i++] = type;
            pdu[i++] = char_len;
            pdu[i++] = parity;
            pdu[i++] = num_stop;
            return pdu;
        }
    }
}
