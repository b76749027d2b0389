/*
 * Base for per-node parametrization tasks: the base Run only reports isDone, and getNodeStr shows
 * the node ID as eight hex digits with its index.
 */
using System;

namespace wMBus_Util
{
    /// <summary>
    /// Задача для узла из списка параметризации.
    /// </summary>
    public class TaskBaze
    {
        public bool isDone;
        public int idxNode;
        public MNode myNode;
        public int FreeRfKoef;
        public float routSoftVer;

        public virtual bool Run(RoutDrv rd)
        {
            return isDone;
        }

        public string getNodeStr()
        {
            return "ID " + myNode.ID.ToString("X").PadLeft(8, '0') + " (узел " + idxNode + ")";
        }
    }
}
