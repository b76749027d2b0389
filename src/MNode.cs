using System;

namespace wMBus_Util
{
    /// <summary>
    /// A node entry in the routing table. The protocol version decides whether it is packed as 17
    /// bytes (version 3 and above) or 10 to 12 bytes (older versions).
    /// </summary>
    public class MNode
    {
        // сетевой адрес
        public UInt16 NetAdr;
        // уникальный идентификатор
        public UInt32 ID;
        // версия ПО
        public UInt16 SoftVer;
        // индекс енд-поинта или виртуального маяка
        public byte idxEP;
        // индекс узла(0-основной маяк) меняющего ссылку на этот маяк (только для прибора)
        public Int16 MainRef;
        // индекс дополнительного маяка(только для прибора)
        public Int16 AdditRef;
        // маска принадлежности группам
        public UInt32 GroupMask;
        /// <summary>
        /// Только для маяка со встроенным конц. устройством
        /// </summary>
        public UInt32 snEP;

        public MNode()
        {
            // All group bits are set by default, so a new node belongs to every group.
            GroupMask = 0xFFFFFFFF;
        }

        /// <summary>
        /// Создает по информационному блоку.
        /// </summary>
        public MNode(byte[] data, float rout_ver)
        {
            Init(data, 0, rout_ver);
        }

        /// <summary>
        /// Создает из подмассива по информационному блоку.
        /// </summary>
        public MNode(byte[] data, int pos, float rout_ver)
        {
            Init(data, pos, rout_ver);
        }

        /// <summary>
        /// In the older layout, the length checks count the bytes from pos to the end of the array.
        /// Groups are only 16 bits wide, and when absent they default to 0xffff. snEP is read only
        /// when exactly 18 bytes remain.
        /// </summary>
        public void Init(byte[] data, int pos, float rout_ver)
        {
            if (rout_ver >= 3)
            {
                NetAdr = (ushort)(data[pos + 0] + data[pos + 1] * 0x100);
                // ID is a 4-byte little-endian value at offset 2, after the 2-byte NetAdr.
                ID = (uint)(data[pos + 2] + (data[pos + 3] << 8) + (data[pos + 4] << 16) + (data[pos + 5] << 24));
                SoftVer = (UInt16)(data[pos + 6] + data[pos + 7] * 0x100);
                idxEP = data[pos + 8];
                MainRef = (Int16)(data[pos + 9] + data[pos + 10] * 0x100);
                AdditRef = (Int16)(data[pos + 11] + data[pos + 12] * 0x100);
                GroupMask = (UInt32)(data[pos + 13] + data[pos + 14] * 0x100 + data[pos + 15] * 0x10000 + data[pos + 16] * 0x1000000);
                snEP = 0;
            }
            else
            {
                NetAdr = data[pos + 0];
                // The older format has a single-byte NetAdr and a 3-byte ID.
                ID = (UInt32)(data[pos + 1] + (data[pos + 2] << 8) + (data[pos + 3] << 16));
                SoftVer = data[pos + 4];
                idxEP = data[pos + 5];
                MainRef = (Int16)(data[pos + 6] + data[pos + 7] * 0x100);
                AdditRef = (Int16)(data[pos + 8] + data[pos + 9] * 0x100);
                if (data.Length - pos >= 14)
                    GroupMask = (ushort)(data[pos + 10] + data[pos + 11] * 0x100);
                else
                    GroupMask = 0xffff;

                if (data.Length - pos == 18)
                {
                    snEP = (uint)(data[pos + 12] + data[pos + 13] * 0x100 + data[pos + 14] * 0x10000 + data[pos + 15] * 0x1000000);
                }
            }
        }

        /// <summary>
        /// Создает по информационной структуре хоста.
        /// </summary>
        public MNode(MHostPrm hp)
        {
            NetAdr = hp.NetAdr;
            ID = hp.ModID;
            SoftVer = hp.SoftVer;
            idxEP = 0;
            // A value of -1 means no reference. Path search stops at -1 and returns an empty path.
            MainRef = -1;
            AdditRef = -1;
            GroupMask = 0xFFFFFFFF;
        }

        public MNode(MNode nd)
        {
            NetAdr = nd.NetAdr;
            ID = nd.ID;
            SoftVer = nd.SoftVer;
            idxEP = nd.idxEP;
            MainRef = nd.MainRef;
            AdditRef = nd.AdditRef;
            GroupMask = nd.GroupMask;
            snEP = nd.snEP;
        }

        /// <summary>
        /// Возвращает форматированую версию ПО в виде строки.
        /// </summary>
        public string GetSoftVer()
        {
            return GetSoftVer(0);
        }
        /// <summary>
        /// Возвращает форматированую версию ПО в виде строки.
        /// </summary>
        public string GetSoftVer(float ver)
        {
            // Only the low 7 bits make up the version number. For example, 23 becomes
            // (23+100)/100, which prints as "1.23".
            double spravSVer = (SoftVer & 127) + 100;
            spravSVer = spravSVer / 100;

            if (ver >= 3)
            {
                // In version 3, the top bits are flags: 0x8000 adds K, 0x4000 adds R, and 0x2000
                // adds L. In older versions only bit 0x80 is a flag, and it adds K.
                return spravSVer.ToString("0.00") +
                        ((SoftVer & 0x8000) != 0 ? "K" : "") +
                        ((SoftVer & 0x4000) != 0 ? "R" : "") +
                        ((SoftVer & 0x2000) != 0 ? "L" : "");
            }
            else
            {
                return spravSVer.ToString("0.00") + ((SoftVer & 128) != 0 ? "K" : "");
            }
        }

        /// <summary>
        /// Преобразует в строку.
        /// </summary>
        public override string ToString()
        {
            return ToString(0);
        }

        /// <summary>
        /// Преобразует в строку.
        /// </summary>
        public string ToString(float ver)
        {
            ushort[] tm_epGSM = new ushort[4] { 1000, 4000, 8000, 16000 };

            // Bit 0x2000 marks a virtual link. Its idxEP low two bits pick the timeout from the
            // table: for example, idxEP=2 gives 8000.
            if ((ver >= 3) && ((SoftVer & 0x2000) == 0x2000))
            {
                return "Virtual Link to Node: " + MainRef +
                    "; ID: " + ID.ToString("X") + "; EP timeout: " +
                    tm_epGSM[idxEP & 3];
            }
            else
                return "NetAdr: " + NetAdr + "; ID: " +
                ID.ToString("X") + "; SoftVer: "
                + GetSoftVer(ver) + "; EP: " + idxEP + (snEP != 0 ? ":" + snEP.ToString("X") : "") +
                "; MainRef: (" + MainRef + "); AdditRef: (" + AdditRef + ");" +
                " Group: " + GroupMask.ToString("X");
        }

        /// <summary>
        /// Сравнивает текущий маяк с полностью идентичным маяком по всем характеристикам.
        /// </summary>
        /// <param name="nd">Маяк для сравнения со своими характеристиками</param>
        public bool Compare(MNode nd)
        {
            // snEP is not compared.
            return ((NetAdr == nd.NetAdr) &&
                    (ID == nd.ID) &&
                    (SoftVer == nd.SoftVer) &&
                    (MainRef == nd.MainRef) &&
                    (AdditRef == nd.AdditRef) &&
                    (idxEP == nd.idxEP) &&
                    (GroupMask == nd.GroupMask));
        }

        /// <summary>
        /// Возвращает массив байт для передачи маяка в конфигурационной сообщении.
        /// </summary>
        public byte[] ToByteArray()
        {
            // The default version 1 is below 1.03, so the 10-byte form without GroupMask is used.
            return ToByteArray(1);
        }

        /// <summary>
        /// Возвращает массив байт для передачи маяка в конфигурационной сообщении.
        /// </summary>
        public byte[] ToByteArray(float ver)
        {
            if (ver >= 3)
            {
                byte[] pdu = new byte[17];
                pdu[0] = (byte)NetAdr;
                pdu[1] = (byte)(NetAdr >> 8);
                pdu[2] = (byte)(ID);
                pdu[3] = (byte)(ID >> 8);
                pdu[4] = (byte)(ID >> 16);
                pdu[5] = (byte)(ID >> 24);
                pdu[6] = (byte)SoftVer;
                pdu[7] = (byte)(SoftVer >> 8);
                pdu[8] = idxEP;
                pdu[9] = (byte)(MainRef);
                pdu[10] = (byte)(MainRef >> 8);
                pdu[11] = (byte)(AdditRef);
                pdu[12] = (byte)(AdditRef >> 8);
                pdu[13] = (byte)(GroupMask);
                pdu[14] = (byte)(GroupMask >> 8);
                pdu[15] = (byte)(GroupMask >> 16);
                pdu[16] = (byte)(GroupMask >> 24);
                return pdu;
            }
            else
            {
                // Versions from 1.03 up to 3 add two bytes for the low 16 bits of GroupMask. The
                // upper group bits are lost.
                byte[] pdu = new byte[10 + (ver >= 1.03f ? 2 : 0)];
                pdu[0] = (byte)NetAdr;
                pdu[1] = (byte)(ID);
                pdu[2] = (byte)(ID >> 8);
                pdu[3] = (byte)(ID >> 16);
                pdu[4] = (byte)SoftVer;
                pdu[5] = idxEP;
                pdu[6] = (byte)(MainRef);
                pdu[7] = (byte)(MainRef >> 8);
                pdu[8] = (byte)(AdditRef);
                pdu[9] = (byte)(AdditRef >> 8);
                if (ver >= 1.03f)
                {
                    pdu[10] = (byte)(GroupMask);
                    pdu[11] = (byte)(GroupMask >> 8);
                }
                return pdu;
            }
        }

        /// <summary>
        /// Сохраняет в INI-файл
        /// </summary>
        /// <param name="INIFile">Полный путь к INI-файлу</param>
        /// <param name="sect">Имя секции с параметрами маяка</param>
        public void SaveToINI(String INIFile, String sect)
        {
            // snEP is not saved, so it is reset to 0 or left unchanged after a round trip through
            // the INI file.
            IniFiles.SetInt(INIFile, sect, "NetAdr", NetAdr);
            IniFiles.SetUInt32(INIFile, sect, "ID", ID);
            IniFiles.SetInt(INIFile, sect, "idxEP", idxEP);
            IniFiles.SetInt(INIFile, sect, "MainRef", MainRef);
            IniFiles.SetInt(INIFile, sect, "AdditRef", AdditRef);
            IniFiles.SetInt(INIFile, sect, "SoftVer", SoftVer);
            IniFiles.SetUInt32(INIFile, sect, "GroupMask", GroupMask);
        }

        /// <summary>
        /// Загружает из INI-файла
        /// </summary>
        /// <param name="INIFile">Полный путь к INI-файлу</param>
        /// <param name="sect">Имя секции с параметрами маяка</param>
        /// <returns>True-параметры детектируются; false—иначе</returns>
        public bool LoadFromINI(String INIFile, String sect)
        {
            // If NetAdr is missing, the section is treated as absent and the node is left
            // unchanged.
            int val = IniFiles.GetInt(INIFile, sect, "NetAdr", -1);
            if (val == -1)
                return false;
            else
                NetAdr = (UInt16)val;
            ID = IniFiles.GetUInt32(INIFile, sect, "ID", 0);
            idxEP = (byte)IniFiles.GetInt(INIFile, sect, "idxEP", 0);
            MainRef = (Int16)IniFiles.GetInt(INIFile, sect, "MainRef", -1);
            AdditRef = (Int16)IniFiles.GetInt(INIFile, sect, "AdditRef", -1);
            SoftVer = (UInt16)IniFiles.GetInt(INIFile, sect, "SoftVer", 0);
            GroupMask = IniFiles.GetUInt32(INIFile, sect, "GroupMask", 0xFFFFFFFF);
            return true;
        }
    }
}
