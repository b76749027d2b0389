/*
 * Lists the radio networks the device reports, using fReadEX requests for host parameters by
 * index. A 10-byte reply carries the record count in byte 0 and one record from byte 1 onward.
 * count starts at 1 so the first request always runs, and each reply then resets it.
 */
namespace wMBus_Util
{
    public partial class FrameNetRFs : BazeFrame
    {
        public FrameNetRFs()
        {
            InitializeComponent();
            isR = true;
            isW = false;
            isC = false;
        }

        public override void Read(RoutDrv rd)
        {
            rd.OpName = "Поиск сети RFs";
            lbNets.Items.Clear();
            int count = 1;
            for (int idx = 0; idx < count; idx++)
            {
                byte[] data = rd.PutPrm(TypeFunc.fReadEX, TypePrm.tpHostPrm, idx, null);
                if (data == null)
                {
                    lbNets.Items.Add("Ошибка чтения" + Fault(rd, TypeFunc.fReadEX));
                    return;
                }
                // For example, a first reply starting with 3 sets count to 3, so idx runs 0, 1, 2.
                // A reply of any other length sets count to 0 and ends the loop.
                count = data.Length == 10 ? data[0] : 0;
                if (idx >= count)
                    break;
                MHostPrm hp = new MHostPrm(data, 1);
                lbNets.Items.Add("ModID:" + hp.ModID.ToString("X8") +
                    "; NetNum:" + hp.NetNum +
                    "; PaRfLevel:" + hp.PaRfLevel +
                    "; RfBaud:" + hp.RfBaud +
                    "; RfUseKey:" + hp.RfUseKey +
                    "; SoftVer:" + hp.SoftVer);
            }
            // The list is empty when the first reply has the wrong length or a count of zero.
            if (lbNets.Items.Count == 0)
                lbNets.Items.Add("Модули RF не найдены");
        }
    }
}
