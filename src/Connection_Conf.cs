/*
 * Rebuilds a connection from the semicolon-separated text that SaveToString writes. Field 4 names
 * the type and selects the subclass, and fields 0–3 fill the shared fields. The subclass's
 * LoadFromStrList then parses from index 4 and decides whether the result is kept.
 */
using System;

namespace wMBus_Util
{
    public partial class Connection
    {
        public static Connection LoadFromString(string par)
        {
            if (par == null)
            {
                return null;
            }

            var parts = par.Split(';');
            if (parts == null)
            {
                return null;
            }

            // At least six fields are required, so a bare five-field base line is rejected.
            if (parts.Length <= 5)
            {
                return null;
            }

            Connection res = null;

            if (parts[4].Equals(TypeCon.typeConSerial.ToString()))
            {
                res = new ConnectionSerial();
            }
            else if (parts[4].Equals(TypeCon.typeConTCP.ToString()))
            {
                res = new ConnectionTcp();
            }
            else if (parts[4].Equals(TypeCon.typeConSSDU.ToString()))
            {
                res = new ConnectionSsdu();
            }

            // An unrecognised type name yields null.
            if (res == null)
            {
                return null;
            }

            res.conName = parts[0];
            // Unparsable values leave errCount at 0 and flagMac false.
            int.TryParse(parts[1], out res.errCount);
            bool.TryParse(parts[2], out res.flagMac);
            // E.g. "1A2B" becomes "00001A2B" and "123456789" becomes "12345678".
            res.macAdr = parts[3].PadLeft(8, '0').Substring(0, 8);
            return res.LoadFromStrList(parts, 4) ? res : null;
        }
    }
}
