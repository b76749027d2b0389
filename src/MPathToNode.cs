using System;

namespace wMBus_Util
{
    /// <summary>
    /// Путь к узлу.
    /// </summary>
    public class MPathToNode
    {
        /// <summary>
        /// Длина массива Path.
        /// </summary>
        public int len;
        /// <summary>
        /// Сам путь к узлу. Первый элемент - хост.
        /// </summary>
        public UInt16[] Path;

        /// <summary>
        /// Инициализация пустого пути.
        /// </summary>
        public MPathToNode()
        {
            len = 0;
            Path = new UInt16[17];
        }

        /// <summary>
        /// The path length is reset. The call returns true only when idx is the host index 0.
        /// </summary>
        public bool SetStart(byte idx)
        {
            len = 0;
            if (idx == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Path has 17 slots. The 18th call without a reset overflows the array and throws.
        /// </summary>
        public bool SetNext(byte idx)
        {
            Path[len++] = idx;
            if (idx == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Печатает путь в виде строки.
        /// </summary>
        public override string ToString()
        {
            if (len == 0)
                return "Нет маршрта";
            else
            {
                string str = Path[0].ToString();
                for (int i = 1; i < len; i++)
                    str = str + "->" + Path[i];
                return str;
            }
        }

        /// <summary>
        /// Сравнивает два пути.
        /// </summary>
        /// <param name="ptn">Путь для сравнения.</param>
        public bool Compare(MPathToNode ptn)
        {
            // Paths are compared element by element up to len. Slots beyond len are ignored.
            if (ptn.len == len)
            {
                for (int i = 0; i < len; i++)
                    if (Path[i] != ptn.Path[i])
                        return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Преобразует путь в массив используемый в протоколе.
        /// </summary>
        /// <returns>Последовательность байт для отправки в сообщении.</returns>
        public byte[] ToByteArray(float softVer)
        {
            // In version 3 each hop takes two little-endian bytes. Older versions keep only the
            // low byte of each address.
            if (len == 0)
                return new byte[0];

            if (softVer >= 3)
            {
                byte[] tmp = new byte[len * 2];
                for (int i = 0; i < len; i++)
                {
                    tmp[2 * i + 0] = (byte)(Path[i]);
                    tmp[2 * i + 1] = (byte)(Path[i] >> 8);
                }
                return tmp;
            }
            else
            {
                byte[] tmp = new byte[len];
                for (int i = 0; i < len; i++)
                {
                    tmp[i] = (byte)(Path[i]);
                }
                return tmp;
            }
        }

        /// <summary>
        /// Возвращает путь к узлу по главным ссылкам.
        /// </summary>
        /// <param name="nodes">Массив узлов.</param>
        /// <param name="idx">Требуемый узел(с индексом 1 в массиве nodes[] будет искаться свой путь).</param>
        /// <returns>Путь к заданному узлу по главным ссылкам.</returns>
        public static MPathToNode GetMainPath(MNode[] nodes, int idx)
        {
            MPathToNode path = new MPathToNode();

            try
            {
                // A virtual node is swapped for the node it links to. A virtual node that points
                // to another virtual node gives an empty path.
                if ((nodes[idx - 1].SoftVer & 0x2000) == 0x2000)// если "виртуальный"
                {
                    idx = nodes[idx - 1].MainRef; // назначить его как главный(тот к которому привязан "виртуальный")
                    if ((nodes[idx - 1].SoftVer & 0x2000) == 0x2000) // если ведёт на "виртуальный"
                    {
                        path.len = 0;
                        return path;
                    }
                }

                // The walk is limited to 17 steps, so a reference loop ends as an empty path
                // instead of looping forever.
                for (int i = 0; i <= 16; i++)
                {
                    if (idx == 0) // если 0 - значит дошли до главного(хост) и завершили поиск
                    {
                        path.Path[path.len++] = 0;
                        // Hops are collected from the node toward the host, so the path is
                        // reversed to start with host 0. For example, collecting 5,3,0 gives
                        // 0->3->5.
                        ushort[] tp_path = new UInt16[path.len];
                        Array.Copy(path.Path, tp_path, path.len);
                        for (int j = 0; j < path.len; j++)
                            path.Path[j] = tp_path[path.len - j - 1];
                        return path;
                    }
                    else
                        if (idx == -1) // если -1, путь отсутствует
                        {
                            path.len = 0;
                            return path;
                        }
                        else
                        {
                            path.Path[path.len++] = nodes[idx - 1].NetAdr; // добавить реальный узел в путь
                            idx = nodes[idx - 1].MainRef; // переходим к главноу ссылку найденного узла
                        }

                }

                path.len = 0; // сброс пути
            }
            catch
            {
                path.len = 0;
            }
            return path;
        }

        /// <summary>
        /// Возвращает путь к узлу по дополнительным ссылкам.
        /// </summary>
        /// <param name="nodes">Массив узлов.</param>
        /// <param name="idx">Требуемый узел(с индексом 1 в массиве nodes[] будет искаться свой путь).</param>
        /// <returns>Путь к заданному узлу через дополнительную ссылку.</returns>
        public static MPathToNode GetAdditPath(MNode[] nodes, int idx)
        {
            MPathToNode path = new MPathToNode();

            try
            {
                if ((nodes[idx - 1].SoftVer & 0x2000) == 0x2000)// если "виртуальный"
                {
                    idx = nodes[idx - 1].MainRef; // назначить его как главный(тот к которому привязан "виртуальный")
                    if ((nodes[idx - 1].SoftVer & 0x2000) == 0x2000) // если ведёт на "виртуальный"
                    {
                        path.len = 0;
                        return path;
                    }
                }

                for (int i = 0; i <= 16; i++)
                {
                    if (idx == 0) // если 0 - значит дошли до главного(хост) и завершили поиск
                    {
                        path.Path[path.len++] = 0;
                        ushort[] tp_path = new UInt16[path.len];
                        Array.Copy(path.Path, tp_path, path.len);
                        for (int j = 0; j < path.len; j++)
                            path.Path[j] = tp_path[path.len - j - 1];
                        return path;
                    }
                    else
                        if (idx == -1) // если -1, путь отсутствует
                        {
                            path.len = 0;
                            return path;
                        }
                        else
                        {
                            path.Path[path.len++] = nodes[idx - 1].NetAdr; // добавить найденный узел в путь
                            // Only the first hop uses the node's additional reference. Every later
                            // hop follows the main reference.
                            if (i == 0)
                                idx = nodes[idx - 1].AdditRef; // первый шаг к хосту делается через doublicat link
                            else
                                idx = nodes[idx - 1].MainRef; // остальные через main-referal
                        }

                }

                path.len = 0;
            }
            catch
            {
                path.len = 0;
            }
            return path;
        }
    }
}
