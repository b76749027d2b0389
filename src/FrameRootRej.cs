/*
 * Reads and sets the device's operating mode and transit flag. Read parses the tpMain reply, where
 * byte 0 is the mode and a nonzero byte 1 means transit is on. Write sends fChangeMode with the
 * mode as the index argument, then fSetTransit with 1 or 0, then reads back.
 */
namespace wMBus_Util
{
    public partial class FrameRootRej : BazeFrame
    {
        public FrameRootRej()
        {
            InitializeComponent();
            isR = true;
            isW = true;
            isC = false;
        }

        public override void Read(RoutDrv rd)
        {
            rd.OpName = "Чтение режима работы";
            byte[] data = rd.PutPrm(TypeFunc.fReadPrm, TypePrm.tpMain, 0, null);
            if (data == null)
            {
                lbInfo.Items.Add(rd.OpName + Fault(rd, TypeFunc.fReadPrm));
                return;
            }
            // The reply must hold at least two bytes.
            nudMode.Value = data[0];
            cbTransit.Checked = data[1] != 0;
            lbInfo.Items.Add("Режим " + data[0] + ", транзит " + (data[1] != 0 ? "включен" : "выключен"));
        }

        public override void Write(RoutDrv wr)
        {
            wr.OpName = "Смена режима работы";
            // The mode travels in the index argument, not in a payload.
            byte[] res = wr.PutPrm(TypeFunc.fChangeMode, TypePrm.tpMain, (int)nudMode.Value, null);
            if (res != null)
            {
                wr.OpName = "Установка транзита";
                // Transit is set only after the mode change succeeded.
                res = wr.PutPrm(TypeFunc.fSetTransit, TypePrm.tpMain, cbTransit.Checked ? 1 : 0, null);
            }
            // Fault always gets fChangeMode, while OpName tells which step failed. On success,
            // Read runs again so the fields and log show the device's actual state.
            if (res == null)
                lbInfo.Items.Add(wr.OpName + Fault(wr, TypeFunc.fChangeMode));
            else
                Read(wr);
        }
    }
}
