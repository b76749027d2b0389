/*
 * Ties a registration key to the machine. A five-word user ID is hashed from the WMI baseboard
 * serial and processor ID. A three-word key is accepted only when its last word equals a 16-bit
 * sum of the ID words and the first two key words. The constructor derives the ID first and then
 * loads the key from an ini file beside the executable. GetWriteKey and GetClearKey fold key and
 * ID words into one byte each, and return 0 while no valid key is held.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Management;

namespace wMBus_Util
{
    public class DASRegister
    {

        /// <summary>
        /// Five words: four 16-bit hash values, then a byte-wide sum of them, fixed at
        /// construction.
        /// </summary>
        private int[] userID;

        /// <summary>
        /// Null until SetKey accepts a key; a rejected key never replaces the one held.
        /// </summary>
        private int[] key;

        public DASRegister()
        {
            // Must come before LoadFromIni, because SetKey verifies against userID.
            userID = getUserID(GetMotherBoard_ID() + GetProcessor_ID());
            LoadFromIni();
        }

        public int[] GetUserID()
        {
            return userID;
        }

        public int[] GetKey()
        {
            return key;
        }

        public bool SetKey(int[] new_key)
        {
            if (verifyKey(userID, new_key))
            {
                key = new_key;
                return true;
            }

            return false;
        }

        public bool isValid()
        {
            return verifyKey(userID, key);
        }

        public byte GetWriteKey()
        {
            if (!verifyKey(userID, key))
            {
                return 0;
            }
            // Folds the 16-bit XOR of ID words 0 and 2 with key word 0 into a byte by adding its
            // low and high bytes; 0x12AB gives 0xAB + 0x12 = 0xBD, and a carry past 0xFF is
            // dropped by the byte cast.
            return (Byte)(((userID[0] ^ userID[2] ^ key[0]) & 0x00FF)
                + ((userID[0] ^ userID[2] ^ key[0]) >> 8 & 0x00FF));
        }

        public byte GetClearKey()
        {
            if (!verifyKey(userID, key))
            {
                return 0;
            }
            // Same folding as GetWriteKey, over ID words 1 and 3 and key word 1.
            return (Byte)(((userID[1] ^ userID[3] ^ key[1]) & 0x00FF)
                + ((userID[1] ^ userID[3] ^ key[1]) >> 8 & 0x00FF));
        }

        public bool LoadFromIni()
        {
            string path = Path.ChangeExtension(Application.ExecutablePath, "ini");

            // Missing entries read as 0; the array is stored only if it verifies.
            int[] readKey = new int[3];
            readKey[0] = IniFiles.GetInt(path, "REG", "RegKey0", 0);
            readKey[1] = IniFiles.GetInt(path, "REG", "RegKey1", 0);
            readKey[2] = IniFiles.GetInt(path, "REG", "RegKey2", 0);
            return SetKey(readKey);
        }

        public bool SaveToIni()
        {
            if (verifyKey(userID, key))
            {
                string path = Path.ChangeExtension(Application.ExecutablePath, "ini");

                IniFiles.SetInt(path, "REG", "RegKey0", key[0]);
                IniFiles.SetInt(path, "REG", "RegKey1", key[1]);
                IniFiles.SetInt(path, "REG", "RegKey2", key[2]);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each pass over the ASCII bytes uses the results of the passes before it, so the loop
        /// order matters; an empty string yields all zeros.
        /// </summary>
        private static int[] getUserID(string sn)
        {
            int[] Result = new int[5];

            byte[] s = Encoding.ASCII.GetBytes(sn);

            int x1 = 0;
            int x2 = 0;
            int x3 = 0;
            int x4 = 0;

            for (int i = 0; i < s.Length; i++)
                x1 += ((s[i] & 0xFF) + ((s[i] & 0xFF) << 8)) & 0xFFFF;
            for (int i = 0; i < s.Length; i++)
                x2 ^= (((s[i] & 0xFF) * ~(s[i] & 0xFF)) & 0xFFFF);
            for (int i = 0; i < s.Length; i++)
                x3 ^= (((((s[i] ^ x1) & 0xFFFF) + ((s[i] & 0xFF) << 8)) ^ x2) & 0xFFFF);
            for (int i = 0; i < s.Length; i++)
                x4 ^= (((((s[i] ^ ~x1 ^ x2 ^ x3) & 0xFFFF) + ((s[i] & 0xFF) << 8)) ^ ~x1 ^ x2 ^ x3) & 0xFFFF);

            Result[0] = x1 & 0xFFFF;
            Result[1] = x2 & 0xFFFF;
            Result[2] = x3 & 0xFFFF;
            Result[3] = x4 & 0xFFFF;

            Result[4] = 0;
            // Result[4] is a byte checksum of the four 16-bit words.
            for (int i = 0; i < 4; i++)
                Result[4] = (Result[4] + Result[i]) & 0xFF;

            return Result;
        }

        private static bool verifyKey(int[] user_id, int[] key)
        {
            if (key == null || user_id == null)
                return false;

            if (key.Length != 3 || user_id.Length != 5)
                return false;

            int temp = 0;
            for (int i = 0; i < 5; i++)
                temp = (temp + user_id[i]) & 0xFFFF;
            for (int i = 0; i < 2; i++)
                temp = (temp + key[i]) & 0xFFFF;
            return (temp == key[2]);
        }


        private static String GetMotherBoard_ID()
        {
            String serial = String.Empty;
            SelectQuery query =
                new SelectQuery("Win32_BaseBoard");
            ManagementObjectSearcher searcher =
                new ManagementObjectSearcher(query);
            // Each returned object overwrites serial, so the last one wins; with no objects it
            // stays empty.
            foreach (ManagementObject wmi in searcher.Get())
            {
                serial = wmi["SerialNumber"].ToString().Trim();
            }
            return serial;
        }

        private static String GetProcessor_ID()
        {
            String serial = String.Empty;
            SelectQuery query =
              new SelectQuery("Win32_processor");
            ManagementObjectSearcher searcher =
                new ManagementObjectSearcher(query);
            foreach (ManagementObject wmi in searcher.Get())
            {
                serial = wmi["processorId"].ToString().Trim();
            }
            return serial;
        }

    }
}
