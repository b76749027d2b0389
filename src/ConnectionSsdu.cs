using System;

namespace wMBus_Util
{
    /// <summary>
    /// Wraps each command in a master-bus frame sent over the transit connection, and unwraps the
    /// replies.
    /// </summary>
    public class ConnectionSsdu : Connection
    {
        /// <summary>
        /// Транзитный порт между хостом и модемом.
        /// </summary>
        public Connection transitConnection;
        /// <summary>
        /// Порт IO в котором находится GSM-модуль со SordIII-приборами.
        /// </summary>
        public byte ssduPort;
        /// <summary>
        /// Таймаут передачи SSDU-пакета, мс.
        /// </summary>
        public UInt16 ssduTimeout;
        /// <summary>
        /// Счётчик обменов по мастер-шине.
        /// </summary>
        private byte numEXCH;

        /// <summary>
        /// Инициализация подключения для ССДУ.
        /// </summary>
        public ConnectionSsdu()
        {
            typeCon = TypeCon.typeConSSDU;
            ssduPort = 2;
            ssduTimeout = 1000;
            transitConnection = new ConnectionSerial();
        }
        public override bool LoadFromStrList(string[] par, int idx)
        {
            if (par[idx] != typeCon.ToString()) return false;
            // Four fields are needed: the type, port, timeout and the transit type. The transit
            // connection then reads its own fields starting at the transit type.
            if (par.Length < (idx + 4)) return false;
            if (!byte.TryParse(par[idx + 1], out ssduPort)) return false;
            if (!ushort.TryParse(par[idx + 2], out ssduTimeout)) return false;
            if (par[idx + 3] == TypeCon.typeConSerial.ToString())
            {
                transitConnection = new ConnectionSerial();
                return transitConnection.LoadFromStrList(par, idx + 3);
            }
            if (par[idx + 3] == TypeCon.typeConTCP.ToString())
            {
                transitConnection = new ConnectionTcp();
                return transitConnection.LoadFromStrList(par, idx + 3);
            }
            return false;
        }

        public override string SaveToString(bool noname)
        {
            return base.SaveToString(noname) + ";" +
                            ssduPort + ";" +
                            ssduTimeout + ";" +
                            transitConnection.SaveToString(true);
        }

        public override bool Connect()
        {
            // The exchange counter restarts on every connect.
            numEXCH = 0;
            if (transitConnection == null) return false;
            return transitConnection.Connect();
        }
        public override bool Disconnect()
        {
            if (transitConnection == null) return true;
            return transitConnection.Disconnect();
        }

        public override bool IsConnected()
        {
            if (transitConnection == null) return false;
            return transitConnection.IsConnected();
        }

        /// <summary>
        /// Формирует и передаёт мастер-сообщение, заключающее ССДУ-команду.
        /// </summary>
        /// <param name="buf">Тело ССДУ-команды.</param>
        public override void doTransmit(byte[] buf, int offset, int count)
        {
            if (transitConnection != null)
            {
                // The frame is a 12-byte header, then the body, then a 2-byte CRC. The length is
                // taken from buf.Length rather than count, so a count smaller than buf.Length
                // leaves zero bytes after the body.
                byte[] pdu = new byte[14 + (buf == null ? 0 : buf.Length)];
                int idx = 0;
                pdu[idx++] = 0;
                pdu[idx++] = 2;
                // The total frame length is little-endian. For example, a 6-byte body gives 20,
                // stored as 0x14 0x00.
                pdu[idx++] = (byte)(pdu.Length);
                pdu[idx++] = (byte)(pdu.Length >> 8);
                pdu[idx++] = numEXCH;
                pdu[idx++] = 0;
                pdu[idx++] = 0x15;
                pdu[idx++] = 0x01;
                pdu[idx++] = ssduPort;
                // The body length field is one byte, so bodies over 255 bytes are truncated.
                pdu[idx++] = (byte)(buf == null ? 0 : buf.Length);
                pdu[idx++] = (byte)(ssduTimeout);
                pdu[idx++] = (byte)(ssduTimeout >> 8);

                if (buf != null)
                    Array.Copy(buf, offset, pdu, idx, count);

                // The CRC covers everything except its own last two bytes and is stored
                // little-endian.
                UInt16 crc = RoutDrv.getCRC(pdu, pdu.Length - 2);
                pdu[pdu.Length - 2] = (byte)(crc);
                pdu[pdu.Length - 1] = (byte)(crc >> 8);

                transitConnection.Transmit(pdu, 0, pdu.Length);
            }
        }

        /// <summary>
        /// Формирует результат ССДУ-команды, результат работы которой содержится в мастер-сообщении.
        /// </summary>
        /// <returns>Тело ответной ССДУ-команды.</returns>
        public override byte[] doReceive()
        {
            byte[] pdu = null;
            if (transitConnection != null)
            {
                pdu = transitConnection.Receive();
                if ((pdu != null) && (pdu.Length > 8) && (pdu[0] == 0) && (pdu[1] == 2))
                {
                    UInt16 tcrc = RoutDrv.getCRC(pdu, pdu.Length - 2);
                    UInt16 crc = (UInt16)(pdu[pdu.Length - 2] + 0x100 * pdu[pdu.Length - 1]);
                    if (crc == tcrc)
                    {
                        // Index 7 in the reply must be zero, or the reply is rejected.
                        if (pdu[4] != numEXCH || pdu[7] != 0) // номер мастер-команды должен совпадать
                            return null;
                        // Byte 8 must equal the body length: the total minus the 9-byte header and
                        // the 2-byte CRC. For example, a 20-byte frame carries a 9-byte body.
                        if (pdu[8] != pdu.Length - 8 - 1 - 2) // длина всегда должна быть правильная
                            return null;
                        else
                        {
                            if (pdu[8] == 0) // длина должна быть ненулевая
                                return null;

                            // The counter advances only on an accepted reply, so a rejected reply
                            // is retried with the same number.
                            numEXCH++; // чтоб не повторялся номер
                            byte[] tpdu = new byte[pdu.Length - 8 - 1 - 2]; // это только тело ССДУ-реакции(ответа)
                            Array.Copy(pdu, 9, tpdu, 0, tpdu.Length); // копируем тело

                            return tpdu;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Подготовка посредника между хостом и модемом.
        /// </summary>
        public override void Prepare()
        {
            if (transitConnection != null)
                transitConnection.Prepare();
        }

        /// <summary>
        /// Устанавливает таймаут обмена по посреднику между хостом и модемом.
        /// </summary>
        public override int setTimeOut(int tm_out)
        {
            // Capped at 20000 before the cast, so larger values do not wrap. The transit
            // connection still gets the uncapped tm_out.
            ssduTimeout = (UInt16)Math.Min(tm_out, 20000);

            if (transitConnection != null)
                return transitConnection.setTimeOut(tm_out);
            else
                return 0;
        }
    }
}
