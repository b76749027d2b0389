using System;
using System.Text;

namespace wMBus_Util
{
    /// <summary>
    /// Информация о SIII-метерах найденных через ССДУ.
    /// </summary>
    public class WMNode
    {
        public UInt32 serNum;   //Идентификатор SordIII
        public UInt16 man;      //Производитель
        public byte typeDev;    //Тип прибора
        public byte softVer;    //Версия протокола
        public UInt32 RecTime;  //Unix Time этого сообщения от SordIII
        public byte RecSize;    //Размер сообщения по SordIII

        public WMNode()
        {
            serNum = 0;
            man = 0;
            typeDev = 0;
            softVer = 0;
            RecTime = 0;
            RecSize = 0;
        }

        public static WMNode FromStream(byte[] stream, int offset)
        {
            WMNode node = new WMNode();
            int idx = offset;
            // The record is 13 bytes long (SIZE), and its fields are little-endian. BitConverter
            // reads in the machine byte order, which is little-endian on Windows.
            node.serNum = BitConverter.ToUInt32(stream, idx); idx += 4;
            node.man = BitConverter.ToUInt16(stream, idx); idx += 2;
            node.typeDev = stream[idx++];
            node.softVer = stream[idx++];
            node.RecTime = BitConverter.ToUInt32(stream, idx); idx += 4;
            node.RecSize = stream[idx++];
            return node;
        }

        /// <summary>
        /// Returns the number of bytes written, always 13. stream must have room from offset
        /// onward.
        /// </summary>
        public int ToStream(byte[] stream, int offset)
        {
            int idx = offset;
            stream[idx++] = (byte)(serNum >> 0);
            stream[idx++] = (byte)(serNum >> 8);
            stream[idx++] = (byte)(serNum >> 16);
            stream[idx++] = (byte)(serNum >> 24);
            stream[idx++] = (byte)(man >> 0);
            stream[idx++] = (byte)(man >> 8);
            stream[idx++] = typeDev;
            stream[idx++] = softVer;
            stream[idx++] = (byte)(RecTime >> 0);
            stream[idx++] = (byte)(RecTime >> 8);
            stream[idx++] = (byte)(RecTime >> 16);
            stream[idx++] = (byte)(RecTime >> 24);
            stream[idx++] = RecSize;
            return idx - offset;
        }

        public string GetMan()
        {
            byte[] m_id = new byte[3];
            // The three 5-bit groups become letters by adding 64. For example, 0x0421 gives "AAA".
            m_id[0] = (byte)((man / 1024) % 32 + 64);
            m_id[1] = (byte)((man / 32) % 32 + 64);
            m_id[2] = (byte)(man % 32 + 64);
            return Encoding.ASCII.GetString(m_id);
        }

        public string GetTypeDev()
        {
            string TypeDev;

            switch (typeDev)
            {
                case 0: TypeDev = "Other"; break;
                case 1: TypeDev = "Oil"; break;
                case 2: TypeDev = "Electricity"; break;
                case 3: TypeDev = "Gas"; break;
                case 4: TypeDev = "Heat outlet"; break;
                case 5: TypeDev = "Steam"; break;
                case 6: TypeDev = "Hot Water"; break;
                case 7: TypeDev = "Water"; break;
                case 8: TypeDev = "Heat Cost Alloc."; break;
                case 9: TypeDev = "Compressed Air"; break;
                case 10: TypeDev = "Cool.l.meter:out"; break;
                case 11: TypeDev = "Cool.l.meter:in"; break;
                case 12: TypeDev = "Heat inlet"; break;
                case 13: TypeDev = "Heat/Cooling l.m"; break;
                case 14: TypeDev = "Bus/System"; break;
                case 15: TypeDev = "Unknown Medium"; break;
                case 22: TypeDev = "Cold Water"; break;
                case 23: TypeDev = "Dual Water"; break;
                case 24: TypeDev = "Pressure"; break;
                case 25: TypeDev = "A/D Converter"; break;
                default: TypeDev = "Reserved"; break;
            }
            return TypeDev;
        }

        public override string ToString()
        {
            return
              "SerNum:" + serNum.ToString("X").PadLeft(8, '0') +
              "; Man:" + GetMan() +
              "; TypeDev:" + GetTypeDev() +
              "; Softver:" + softVer +
              "; RecTime:" + RecTime +
              "; RecSize:" + RecSize;
        }

        /// <summary>
        /// Возвращает шапку csv-файла.
        /// </summary>
        /// <returns>Разделители «;».</returns>
        public static string GetHeaderCSV()
        {
            return "SerNum" + ";" + "Man" + ";" + "TypeDev" + ";" + "Softver" + ";" + "RecTime" + ";" + "RecSize";
        }

        /// <summary>
        /// Возвращает информацию о маяке в формате csv-файла.
        /// </summary>
        /// <returns>Разделители «;».</returns>
        public string GetNodeCSV()
        {
            return serNum.ToString("X").PadLeft(8, '0') + ";" +
                GetMan() + ";" +
                GetTypeDev() + ";" +
                softVer + ";" +
                RecTime + ";" +
                RecSize;
        }

        /// <summary>
        /// This must match the byte count used in FromStream and ToStream.
        /// </summary>
        public static int SIZE = 13; // размер записи в потоке
    }
}
