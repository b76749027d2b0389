/*
 * Reads each node's signal level and the device's minimum level, and marks nodes that fall below
 * it. Write sends the minimum from the field. Both values travel as single signed bytes in dBm.
 */
namespace wMBus_Util
{
    public partial class FrameRSSI : BazeFrame
    {
        public FrameRSSI()
        {
            InitializeComponent();
            isR = true;
            isW = true;
            isC = false;
            nameBtnR = "Прочитать уровни";
            nameBtnW = "Записать минимум";
        }

        public override void Read(RoutDrv rd)
        {
            lbRSSI.Items.Clear();
            rd.OpName = "Чтение уровня сигнала";
            byte[] rssi = rd.PutPrm(TypeFunc.fReadPrm, TypePrm.tpRSSI, 0, null);
            if (rssi == null)
            {
                lbRSSI.Items.Add("Уровень сигнала не прочитан" + Fault(rd, TypeFunc.fReadPrm));
                return;
            }
            rd.OpName = "Чтение минимального уровня";
            byte[] min = rd.PutPrm(TypeFunc.fReadPrm, TypePrm.tpMinRSSI, 0, null);
            // An empty reply counts as a failure because min[0] is needed both for the field and
            // for the comparisons.
            if (min == null || min.Length == 0)
            {
                lbRSSI.Items.Add("Минимальный уровень не прочитан" + Fault(rd, TypeFunc.fReadPrm));
                return;
            }
            // Reinterprets the byte as signed. For example, 0xB0 becomes -80.
            nudMin.Value = (sbyte)min[0];
            // The reply holds one byte per node, so position i is node i+1. The comparison is
            // signed, so -90 is below a minimum of -80.
            for (int i = 0; i < rssi.Length; i++)
                lbRSSI.Items.Add("Узел " + (i + 1) + ": " + (sbyte)rssi[i] + " дБм" +
                    ((sbyte)rssi[i] < (sbyte)min[0] ? " - ниже минимума" : ""));
        }

        public override void Write(RoutDrv wr)
        {
            wr.OpName = "Запись минимального уровня";
            // The decimal is converted to sbyte and then to byte, keeping the two's-complement
            // pattern. For example, -80 becomes 0xB0.
            lbRSSI.Items.Add(wr.PutPrm((TypeFunc)wr.WrKey, TypePrm.tpMinRSSI, 0, new byte[] { (byte)(sbyte)nudMin.Value }) == null ?
                "Минимальный уровень не записан" + Fault(wr, (TypeFunc)wr.WrKey) : "Минимальный уровень записан: " + nudMin.Value + " дБм");
        }
    }
}
