/*
 * Reads the router's wM-Bus node list into a list box, clears that list on the router, and saves
 * the nodes last read as CSV. Read asks for parameter block tpWMNode at indexes 0, 1, 2 and so on,
 * up to 255. Each reply is cut into whole WMNode.SIZE records, which go both into the nodes field
 * and into the list box, and reading stops at the first empty reply. SaveCSV writes out the nodes
 * field, so it shows what the last Read or Clear left there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace wMBus_Util
{
    public partial class FrameWMBusNode : BazeFrame
    {
        private List<WMNode> nodes = new List<WMNode>();

        public FrameWMBusNode()
        {
            InitializeComponent();
            isR = true;
            isW = false;
            isC = true;
        }

        public override void Read(RoutDrv rd)
        {
            rd.OpName = "Чтение узлов wM-Bus";
            nodes.Clear();
            lbNodes.Items.Clear();
            for (int idx = 0; idx < 256; idx++)
            {
                byte[] data = rd.PutPrm(TypeFunc.fReadPrm, TypePrm.tpWMNode, idx, null);
                if (data == null)
                {
                    // A null reply ends the read at once, and nodes parsed from earlier indexes
                    // stay listed next to the error row.
                    lbNodes.Items.Add("Ошибка чтения" + Fault(rd, TypeFunc.fReadPrm));
                    return;
                }
                if (data.Length == 0)
                    break;
                // Trailing bytes short of a whole record are dropped: if SIZE were 10, a 25-byte
                // reply would give records at 0 and 10 and lose 5 bytes.
                for (int i = 0; i + WMNode.SIZE <= data.Length; i += WMNode.SIZE)
                {
                    WMNode node = WMNode.FromStream(data, i);
                    nodes.Add(node);
                    lbNodes.Items.Add(node.ToString());
                }
            }
        }

        public override void Clear(RoutDrv wr)
        {
            wr.OpName = "Очистка узлов wM-Bus";
            // The function code sent is whatever ClrKey holds on the driver. The local lists are
            // emptied only after the router answers.
            if (wr.PutPrm((TypeFunc)wr.ClrKey, TypePrm.tpWMNode, 0, null) == null)
            {
                lbNodes.Items.Add("Очистка не выполнена" + Fault(wr, (TypeFunc)wr.ClrKey));
                return;
            }
            nodes.Clear();
            lbNodes.Items.Clear();
            lbNodes.Items.Add("Узлы wM-Bus очищены");
        }

        public void SaveCSV(string path)
        {
            List<string> lines = new List<string>();
            lines.Add(WMNode.GetHeaderCSV());
            // The header is always written. After Clear, or before any Read, the file holds only
            // that header line.
            foreach (WMNode node in nodes)
                lines.Add(node.GetNodeCSV());
            File.WriteAllLines(path, lines);
        }

        private void btnSaveCSV_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "CSV (*.csv)|*.csv";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    SaveCSV(dlg.FileName);
                }
                catch (Exception ex)
                {
                    // Errors from the file write are shown as a list row instead of leaving the
                    // click handler.
                    lbNodes.Items.Add("Не удалось сохранить: " + ex.Message);
                }
            }
        }
    }
}
