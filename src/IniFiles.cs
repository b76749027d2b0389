using System;
using System.Text;
using System.Runtime.InteropServices;

namespace wMBus_Util
{
    /// <summary>
    /// Thin wrappers over the Win32 INI profile API. Read errors fall back to the default value.
    /// </summary>
    class IniFiles
    {
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(
                                                            string AppName,
                                                            string KeyName,
                                                            string lpDefault,
                                                            StringBuilder ReturnedString,
                                                            int Size,
                                                            string FileName
                                                          );

        [DllImport("kernel32")]
        private static extern bool WritePrivateProfileString(
                                                               string AppName,
                                                               string KeyName,
                                                               string IpString,
                                                               string FileName
                                                            );
        public static string GetString(
                                            String fileName, String section,
                                            String key, String def_val
                                      )
        {
            try
            {
                String FileName = fileName;
                // Values longer than 255 characters are truncated by the 256-character buffer.
                StringBuilder stbld_v = new StringBuilder(256);
                GetPrivateProfileString(section, key, def_val, stbld_v, stbld_v.Capacity, FileName);
                return stbld_v.ToString();
            }
            catch
            {
                return def_val;
            }
        }
        public static int GetInt(
                                        String fileName, String section,
                                        String key, int def_val
                                )
        {
            // The default is passed as text, so a missing key parses back to def_val. A key
            // holding bad text also gives def_val, through the catch.
            String str_val = GetString(fileName, section, key, def_val.ToString());
            try
            {
                int ret_int = Int32.Parse(str_val);
                return ret_int;
            }
            catch
            {
                return def_val;
            }
        }
        public static UInt32 GetUInt32(
                                           String fileName, String section,
                                           String key, UInt32 def_val
                                       )
        {
            String str_val = GetString(fileName, section, key, def_val.ToString());
            try
            {
                UInt32 ret_int = UInt32.Parse(str_val);
                return ret_int;
            }
            catch
            {
                return def_val;
            }
        }
        public static bool GetBool(String fileName, String section,
                                String key, Boolean def_val)
        {
            String str_val = GetString(fileName, section, key, def_val.ToString());
            try
            {
                return Boolean.Parse(str_val);
            }
            catch
            {
                return def_val;
            }
        }
        public static double GetFloat(
                                        String fileName, String section,
                                        String key, double def_val
                                   )
        {
            // Parsing and ToString use the current culture, so a file written under one decimal
            // separator may fall back to the default under another.
            String str_val = GetString(fileName, section, key, def_val.ToString());
            try
            {
                return Double.Parse(str_val);
            }
            catch
            {
                return def_val;
            }
        }
        public static void SetString(
                                        String fileName, String section,
                                        String key, String value
                                    )
        {
            String FileName = fileName;
            // The write result is ignored, so write failures go unnoticed.
            WritePrivateProfileString(section, key, value, FileName);
        }
        public static void SetInt(
                                        String fileName, String section,
                                        String key, int value
                                  )
        {
            SetString(fileName, section, key, value.ToString());
        }
        public static void SetUInt32(
                                        String fileName, String section,
                                        String key, UInt32 value
                                    )
        {
            SetString(fileName, section, key, value.ToString());
        }
        public static void SetBool(
                                        String fileName, String section,
                                        String key, Boolean value
                                  )
        {
            SetString(fileName, section, key, value.ToString());
        }
        public static void SetFloat(
                                        String fileName, String section,
                                        String key, double value
                                   )
        {
            SetString(fileName, section, key, value.ToString());
        }

        /// <summary>
        /// Класс для работы с INI-файлами.
        /// </summary>
        public IniFiles()
        {
        }
    }
}
