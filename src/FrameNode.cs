using System.Collections.Generic;

namespace wMBus_Util
{
    public partial class FrameNode : BazeFrame
    {
        public FrameNode()
        {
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
    }
}
