/*
 * Builds the router's request frames, sends them over a Connection, and checks and unwraps the
 * replies. PutPrmSn lays out a zero byte, then the function, parameter and index bytes, then an
 * optional ASCII serial number and the data, and appends a CRC-16/MODBUS low byte first. A reply
 * is accepted only with a valid CRC and the request's function, parameter and index bytes echoed.
 * TpRes records the outcome of the last exchange, so a caller that gets null reads it for the
 * reason.
 */
using System;
using System.Text;

namespace wMBus_Util
{
    /// <summary>
    /// Драйвер маршрутизатора: запрос [0][func][prm][idx][sn][data][crc], ответ с тем же заголовком.
    /// </summary>
    public class RoutDrv
    {
        public Connection con;
        public string OpName;
        public TypeResponse TpRes;
        public byte WrKey;
        public byte ClrKey;

        public RoutDrv(Connection con)
        {
            this.con = con;
            OpName = "";
            TpRes = TypeResponse.trNoResp;
        }

        /// <summary>
        /// CRC-16/MODBUS of the first len bytes.
        /// </summary>
        public static UInt16 getCRC(byte[] buf, int len)
        {
            UInt16 crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= buf[i];
                for (int j = 0; j < 8; j++)
                    crc = (UInt16)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            return crc;
        }

        public int setTimeOut(int tm_out)
        {
            return con == null ? 0 : con.setTimeOut(tm_out);
        }

        public byte[] PutPrm(TypeFunc func, TypePrm prm, int idx, byte[] data)
        {
            return PutPrmSn(null, func, prm, idx, data);
        }

        /// <summary>
        /// Returns the reply's data (empty when there is none), or null with TpRes telling why.
        /// </summary>
        public byte[] PutPrmSn(string sn, TypeFunc func, TypePrm prm, int idx, byte[] data)
        {
            byte[] snb = sn == null ? new byte[0] : Encoding.ASCII.GetBytes(sn);
            if (data == null) data = new byte[0];
            byte[] req = new byte[4 + snb.Length + data.Length + 2];
            req[1] = (byte)func;
            req[2] = (byte)prm;
            // Only the low 8 bits of idx are sent, so index 256 would go out as 0.
            req[3] = (byte)idx;
            Array.Copy(snb, 0, req, 4, snb.Length);
            Array.Copy(data, 0, req, 4 + snb.Length, data.Length);
            UInt16 crc = getCRC(req, req.Length - 2);
            req[req.Length - 2] = (byte)crc;
            req[req.Length - 1] = (byte)(crc >> 8);

            byte[] rx = con == null ? null : con.Exchange(req);
            if (rx == null)
            {
                TpRes = TypeResponse.trNoResp;
                return null;
            }
            TpRes = TypeResponse.trBadResp;
            // A reply needs at least the 4 header bytes and 2 CRC bytes. Its CRC is read low byte
            // first, the same order used when sealing requests.
            if (rx.Length < 6 || getCRC(rx, rx.Length - 2) != rx[rx.Length - 2] + rx[rx.Length - 1] * 256)
                return null;
            // Any reply whose function, parameter or index byte differs from the request's is
            // counted as bad.
            if (rx[1] != req[1] || rx[2] != req[2] || rx[3] != req[3])
                return null;
            TpRes = TypeResponse.trOk;
            // The data is everything between the header and the CRC. An 8-byte reply gives the 2
            // bytes at offsets 4 and 5, and a 6-byte reply gives an empty array, which
            // FrameWMBusNode.Read takes as the end of the list.
            byte[] res = new byte[rx.Length - 6];
            Array.Copy(rx, 4, res, 0, res.Length);
            return res;
        }

        /// <summary>
        /// Версия ПО маршрутизатора: 2 байта, младший - минор, старший - мажор.
        /// </summary>
        public bool ReadSoftVer(out float ver)
        {
            ver = 0;
            byte[] data = PutPrm(TypeFunc.fReadPrm, TypePrm.tpSoftVer, 0, null);
            if (data == null || data.Length < 2)
                return false;
            // The second byte is the whole part and the first is hundredths: bytes 05 then 03 give
            // 3 + 5/100 = 3.05.
            ver = data[1] + data[0] / 100f;
            return true;
        }
    }
}
