using System;

namespace wMBus_Util
{
    /// <summary>
    /// An end device: a 16-bit little-endian type followed by a one-byte index of its node.
    /// </summary>
    public class MEndPoint
    {
        public UInt16 TypeEP;
        public byte NodeIdx;

        public MEndPoint()
        {
            TypeEP = 0;
            NodeIdx = 0;
        }

        /// <summary>
        /// data must hold at least 3 bytes. The layout matches ToByteArray.
        /// </summary>
        public MEndPoint(byte[] data)
        {
            TypeEP = (UInt16)(data[0] + 0x100 * data[1]);
            NodeIdx = data[2];
        }

        /// <summary>
        /// Сравнивает два конечных устройства.
        /// </summary>
        public bool Compare(MEndPoint ep)
        {
            return ((TypeEP == ep.TypeEP) &&
                    (NodeIdx == ep.NodeIdx));
        }

        /// <summary>
        /// Возвращает строку с параметрами.
        /// </summary>
        public override string ToString()
        {
            return ("NodeIDX: " + NodeIdx + "; TypeEP: 0x" + TypeEP.ToString("X"));
        }

        /// <summary>
        /// Преобразует в нужную форму для передачи на хост и обратно.
        /// </summary>
        public byte[] ToByteArray()
        {
            byte[] pdu = new byte[3];
            pdu[0] = (byte)(TypeEP);
            pdu[1] = (byte)(TypeEP >> 8);
            pdu[2] = NodeIdx;
            return pdu;
        }
    }
}
