/*
 * Shows and edits a device's host radio parameters and serial port settings. Read first gets the
 * software version, then reads host parameters, port settings, device ID and serial number in that
 * order, and stops at the first failure. It then fills the numeric fields from MHostPrm and
 * MPortCfg. Write builds both structures from the fields and sends host, then port, using the
 * function code held in WrKey. It then reads both back and compares them. Every outcome goes to
 * lbInfo, and OpName is set before each step so a logged fault names that step.
 */
using System;
using System.Text;

namespace wMBus_Util
{
    public partial class FrameConf : BazeFrame
    {
        public FrameConf()
        {
            InitializeComponent();
            isR = true;
            isW = true;
            isC = false;
        }

        /// <summary>
        /// Reads one parameter at index 0 with fReadPrm. On a null reply it logs OpName plus the
        /// fault text and still returns null, so callers can chain reads on the result.
        /// </summary>
        private byte[] ReadPrm(RoutDrv rd, TypePrm prm)
        {
            byte[] data = rd.PutPrm(TypeFunc.fReadPrm, prm, 0, null);
            if (data == null)
                lbInfo.Items.Add(rd.OpName + Fault(rd, TypeFunc.fReadPrm));
            return data;
        }

        public override void Read(RoutDrv rd)
        {
            lbInfo.Items.Clear();
            rd.OpName = "Чтение версии ПО";
            float ver;
            if (!rd.ReadSoftVer(out ver))
            {
                lbInfo.Items.Add(rd.OpName + Fault(rd, TypeFunc.fReadPrm));
                return;
            }
            lbInfo.Items.Add("Версия ПО: " + ver.ToString("0.00"));
            rd.OpName = "Чтение конфигурации";
            byte[] host = ReadPrm(rd, TypePrm.tpHostPrm);
            // Each read runs only if the one before it returned data, so the first failure leaves
            // every later array null and logs just one error line.
            byte[] port = host == null ? null : ReadPrm(rd, TypePrm.tpPortCfg);
            byte[] id = port == null ? null : ReadPrm(rd, TypePrm.tpDevID);
            byte[] sn = id == null ? null : ReadPrm(rd, TypePrm.tpSN);
            // sn is non-null only when all four reads succeeded, so the parsing below can index
            // host, port and id without further checks.
            if (sn == null)
                return;
            MHostPrm hp = new MHostPrm(host);
            nudNetAdr.Value = hp.NetAdr;
            nudModID.Value = hp.ModID;
            nudNetNum.Value = hp.NetNum;
            nudPaRfLevel.Value = hp.PaRfLevel;
            nudRfBaud.Value = hp.RfBaud;
            nudRfUseKey.Value = hp.RfUseKey;
            tbRfKey.Text = Encoding.ASCII.GetString(hp.RfKey);
            MPortCfg pc = new MPortCfg(port);
            nudBaudrate.Value = pc.baudrate;
            nudType.Value = pc.type;
            nudCharLen.Value = pc.char_len;
            nudParity.Value = pc.parity;
            nudNumStop.Value = pc.num_stop;
            // Takes the first two ID bytes low byte first. For example {0x34, 0x12} gives 0x34 +
            // 0x12*256 = 0x1234, shown as "1234". The reply must hold at least two bytes.
            lbInfo.Items.Add("DevID: " + (id[0] + id[1] * 256).ToString("X4"));
            // BitConverter reads four bytes from offset 0 in machine byte order, so the reply must
            // hold at least four bytes.
            lbInfo.Items.Add("Серийный номер: " + BitConverter.ToUInt32(sn, 0).ToString("X8"));
        }

        public override void Write(RoutDrv wr)
        {
            MHostPrm hp = new MHostPrm();
            // An explicit cast from decimal throws OverflowException if a field holds a value
            // outside the target type's range.
            hp.NetAdr = (UInt16)nudNetAdr.Value;
            hp.ModID = (UInt32)nudModID.Value;
            hp.NetNum = (byte)nudNetNum.Value;
            hp.PaRfLevel = (byte)nudPaRfLevel.Value;
            hp.RfBaud = (byte)nudRfBaud.Value;
            hp.RfUseKey = (byte)nudRfUseKey.Value;
            // Pads the key text with '0' to at least 8 characters but does not cut longer text.
            // For example, "abc" becomes "abc00000". Encoding.ASCII turns non-ASCII characters
            // into '?'.
            hp.RfKey = Encoding.ASCII.GetBytes(tbRfKey.Text.PadRight(8, '0'));
            MPortCfg pc = new MPortCfg();
            pc.baudrate = (UInt16)nudBaudrate.Value;
            pc.type = (byte)nudType.Value;
            pc.char_len = (byte)nudCharLen.Value;
            pc.parity = (byte)nudParity.Value;
            pc.num_stop = (byte)nudNumStop.Value;

            wr.OpName = "Запись параметров хоста";
            byte[] res = wr.PutPrm((TypeFunc)wr.WrKey, TypePrm.tpHostPrm, 0, hp.ToByteArraySemRfKey());
            // Port settings are sent only after the host write succeeded. From here on, res holds
            // the reply of whichever write ran last.
            if (res != null)
            {
                wr.OpName = "Запись настроек порта";
                res = wr.PutPrm((TypeFunc)wr.WrKey, TypePrm.tpPortCfg, 0, pc.ToByteArray());
            }
            if (res == null)
            {
                // OpName still names the step that failed, because it changes only just before
                // each attempt.
                lbInfo.Items.Add(wr.OpName + Fault(wr, (TypeFunc)wr.WrKey));
                return;
            }
            wr.OpName = "Проверка записи";
            // The readback logs its own errors through ReadPrm. The comparison message appears
            // only when both reads return data.
            byte[] host = ReadPrm(wr, TypePrm.tpHostPrm);
            byte[] port = host == null ? null : ReadPrm(wr, TypePrm.tpPortCfg);
            if (port != null)
                lbInfo.Items.Add(hp.Compare(new MHostPrm(host)) && pc.Compare(new MPortCfg(port)) ?
                    "Конфигурация записана, прочитанная совпадает с записанной" : "Прочитанная конфигурация отличается от записанной");
        }
    }
}
