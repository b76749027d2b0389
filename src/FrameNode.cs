/*
 * Reads, writes and clears the device's node table, and saves it to or loads it from INI files.
 * The static ReadNodes reads the version, the host and node records from index 1 until an empty
 * reply, and FrameNodesCfg uses it too. The nodes array is the shared state: Read and LoadNodes
 * replace it, while Write, SaveNodes and ShowNodes use it. ver from the last Read or Write
 * controls how nodes are formatted and serialized. Read also lists end points.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace wMBus_Util
{
    public partial class FrameNode : BazeFrame
    {
        /// <summary>
        /// Узлы, прочитанные или загруженные из файла; их отправляет запись.
        /// </summary>
        public MNode[] nodes = new MNode[0];
        /// <summary>
        /// LoadNodes does not set ver, so nodes shown after a load use the value from the last Read
        /// or Write, or 0 if neither has run.
        /// </summary>
        private float ver;

        public FrameNode()
        {
            InitializeComponent();
            isR = true;
            isW = true;
            isC = true;
            nameBtnR = "Прочитать узлы";
            nameBtnW = "Записать узлы";
            nameBtnC = "Очистить узлы";
        }

        /// <summary>
        /// Читает версию, хост и таблицу узлов (tpNode 1, 2, … до пустого ответа); null при ошибке.
        /// </summary>
        public static MNode[] ReadNodes(RoutDrv rd, out float ver, out MHostPrm host)
        {
            host = null;
            if (!rd.ReadSoftVer(out ver))
                return null;
            byte[] data = rd.PutPrm(TypeFunc.fReadPrm, TypePrm.tpHostPrm, 0, null);
            if (data == null)
                return null;
            host = new MHostPrm(data);
            List<MNode> nodes = new List<MNode>();
            // Indexes run from 1 to 255. An empty reply ends the table, and a full table of 255
            // ends without one. Any null reply makes the whole read return null and drops the
            // nodes read so far.
            for (int i = 1; i < 256; i++)
            {
                data = rd.PutPrm(TypeFunc.fReadPrm, TypePrm.tpNode, i, null);
                if (data == null)
                    return null;
                if (data.Length == 0)
                    break;
                nodes.Add(new MNode(data, ver));
            }
            return nodes.ToArray();
        }

        private void ShowNodes()
        {
            // Display numbers are 1-based to match device indexes. The path helpers take the whole
            // array and that 1-based index.
            for (int i = 1; i <= nodes.Length; i++)
                lbNodes.Items.Add("Узел " + i + ": " + nodes[i - 1].ToString(ver) +
                    "; Путь: " + MPathToNode.GetMainPath(nodes, i) +
                    "; Доп. путь: " + MPathToNode.GetAdditPath(nodes, i));
        }

        public override void Read(RoutDrv rd)
        {
            lbNodes.Items.Clear();
            rd.OpName = "Чтение узлов";
            MHostPrm host;
            nodes = ReadNodes(rd, out ver, out host);
            if (nodes == null)
            {
                // Resets to an empty array so that Write and SaveNodes never see null.
                nodes = new MNode[0];
                lbNodes.Items.Add("Узлы не прочитаны" + Fault(rd, TypeFunc.fReadPrm));
                return;
            }
            lbNodes.Items.Add("Хост: " + new MNode(host).ToString(ver));
            ShowNodes();
            rd.OpName = "Чтение конечных устройств";
            // End points use the same scheme as nodes: indexes 1 to 255, ending at an empty reply.
            for (int i = 1; i < 256; i++)
            {
                byte[] data = rd.PutPrm(TypeFunc.fReadPrm, TypePrm.tpEndPoint, i, null);
                if (data == null)
                {
                    lbNodes.Items.Add("Конечные устройства не прочитаны" + Fault(rd, TypeFunc.fReadPrm));
                    return;
                }
                if (data.Length == 0)
                    break;
                lbNodes.Items.Add("Конечное устройство " + i + ": " + new MEndPoint(data));
            }
        }

        public override void Write(RoutDrv wr)
        {
            wr.OpName = "Чтение версии";
            // Re-reads the version so nodes are serialized for the connected device, which may
            // differ from the one they came from.
            if (!wr.ReadSoftVer(out ver))
            {
                lbNodes.Items.Add("Версия не прочитана" + Fault(wr, TypeFunc.fReadPrm));
                return;
            }
            wr.OpName = "Запись узлов";
            // Writes node i at device index i and stops at the first failure, leaving earlier
            // nodes already written. An empty array writes nothing and reports 0.
            for (int i = 1; i <= nodes.Length; i++)
                if (wr.PutPrm((TypeFunc)wr.WrKey, TypePrm.tpNode, i, nodes[i - 1].ToByteArray(ver)) == null)
                {
                    lbNodes.Items.Add("Узел " + i + " не записан" + Fault(wr, (TypeFunc)wr.WrKey));
                    return;
                }
            lbNodes.Items.Add("Записано узлов: " + nodes.Length);
        }

        public override void Clear(RoutDrv wr)
        {
            wr.OpName = "Очистка узлов";
            // Clears with a single request using ClrKey at index 0 and no payload.
            lbNodes.Items.Add(wr.PutPrm((TypeFunc)wr.ClrKey, TypePrm.tpNode, 0, null) == null ?
                "Узлы не очищены" + Fault(wr, (TypeFunc)wr.ClrKey) : "Узлы очищены");
        }

        public void SaveNodes(string path)
        {
            // The file is deleted first so that sections left from a longer table do not remain.
            // File.Delete does not throw when the file is missing. Nodes are written to sections
            // Node1, Node2, and so on.
            File.Delete(path);
            for (int i = 1; i <= nodes.Length; i++)
                nodes[i - 1].SaveToINI(path, "Node" + i);
        }

        public void LoadNodes(string path)
        {
            List<MNode> list = new List<MNode>();
            MNode nd = new MNode();
            // Reads sections Node1, Node2, … until LoadFromINI returns false, so a gap in the
            // numbering ends loading. A new MNode is created after each add because the list keeps
            // the added object.
            while (nd.LoadFromINI(path, "Node" + (list.Count + 1)))
            {
                list.Add(nd);
                nd = new MNode();
            }
            // Replaces the table even when no sections loaded.
            nodes = list.ToArray();
            lbNodes.Items.Clear();
            ShowNodes();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                SaveNodes(saveFileDialog.FileName);
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
                LoadNodes(openFileDialog.FileName);
        }
    }
}
