/*
 * These are two router tasks that set up a meter node through a RoutDrv. Each Run keeps the value
 * returned by setTimeOut(1000) as bTimeOut and raises the driver timeout from it. It then makes up
 * to three attempts and sets bTimeOut back before returning isDone. TaskSetWmAdr removes
 * protection on the node and writes a one-byte network address. TaskSetRfNode builds a packet sent
 * along a multi-hop path, with a byte layout that depends on routSoftVer.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace wMBus_Util
{
    public class TaskSetWmAdr : TaskBaze  // задать адрес узла
    {
        public byte NetAdr;      // сказать узлу задать адрес
        public ushort RsTmOut; //   таймаут нить теркм во время работы по mod сети
        
        public TaskSetWmAdr() { NetAdr = 0;  RsTmOut = 1300;}


        public override bool Run(RoutDrv rd)
        {
            isDone = false;
            // A zero RsTmOut skips the task, and it reports failure.
            if(RsTmOut == 0) return isDone;


            int bTimeOut = rd.setTimeOut(1000); //   таймаут на устройстве маршрутизации компьютера
            // The timeout grows by RsTmOut plus an airtime term; with bTimeOut 1000 and FreeRfKoef
            // 10 it becomes 1000 + 1300 + 10*2*34 = 2980.
            rd.setTimeOut(bTimeOut + RsTmOut + FreeRfKoef * 2 * (34 + 0)); 
            // 3 раза повторяем задачу 
            for (int ii = 0; ii < 3; ii++)
            {
                rd.OpName = "Узел " + idxNode.ToString() + ": отключение защиты";
                // The node is addressed by its ID as eight uppercase hex digits, so ID 0x1A2B
                // becomes "00001A2B". The default eight-byte password is tried first.
                if (null == rd.PutPrmSn(myNode.ID.ToString("X").PadLeft(8,'0'),
                        TypeFunc.fOffProtect, TypePrm.tpMain, 1, new byte[] { 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30 }))
                {
                    // Only a bad-response failure prompts for an extra password, and any other
                    // failure leaves the loop. If the dialog is cancelled, or the second unlock
                    // succeeds, the code goes on to write the address.
                    if (rd.TpRes == TypeResponse.trBadResp)
                    {
                        DlgGetPass dlg = new DlgGetPass("Введите дополнительный пароль");
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            // Spaces pad the password to at least eight characters, and a longer
                            // one is sent whole.
                            string dPass = dlg.tbPass.Text.PadRight(8, ' ');
                            if (null == rd.PutPrmSn(myNode.ID.ToString("X").PadLeft(8, '0'),
                                          TypeFunc.fOffProtect, TypePrm.tpMain, 1, Encoding.ASCII.GetBytes(dPass)))
                                break;
                        }
                    }
                    else
                        break;
                }


                rd.OpName = "Узел " + idxNode.ToString() + ": запись адреса";
                // The function code comes from rd.WrKey, and any non-null reply counts as success.
                isDone = (null != rd.PutPrmSn(myNode.ID.ToString("X").PadLeft(8, '0'),
                           (TypeFunc)rd.WrKey, TypePrm.tpNetAdr, 0, new byte[1] { NetAdr }));



                if (isDone) break;
            }

            rd.setTimeOut(bTimeOut); // теперь вернули кторый был до ^)
            return isDone;
        }


        public override String ToString()
        {
          return "Задать адрес " + NetAdr + " счетчику " + getNodeStr();
        }

    }

    
    public class TaskSetRfNode : TaskBaze // параметризовать счетчик для связи в RF сети
    {

        public MPathToNode PathToNode; // по какому пути 
        public ushort RsTmOut; //   таймаут нить теркм во время работы по mod сети
        public byte NetNum;
        public byte PaLevel;
        public byte RfUseKey;
        public byte[] RfKey;
        public TaskSetRfNode() { RsTmOut = 1300; RfKey = new byte[] { 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30 }; }

        public override bool Run(RoutDrv rd)
        {
            isDone = false;
            if (RsTmOut == 0) return isDone;
            // A path with fewer than two entries is rejected before any packet is built.
            if (this.PathToNode.len < 2) return isDone;
            if (routSoftVer >= 3)
            {
                byte[] pathToNode = this.PathToNode.ToByteArray(routSoftVer);

                // The 19 trailing bytes are the 4-byte ID, 2-byte address, net number, PA level,
                // password mode, version byte, key flag and an 8-byte key.
                byte[] aBuff = new byte[3 + pathToNode.Length + 19];


                int ii = 0;

                // The lead byte is 0x60 plus path length minus two, so a path of length 3 gives
                // 0x61.
                aBuff[ii++] = (byte)(0x60 + (this.PathToNode.len - 2));
                aBuff[ii++] = 0x00;
                aBuff[ii++] = 0x00;

                Array.Copy(pathToNode, 0, aBuff, ii, pathToNode.Length);
                ii += pathToNode.Length;
                // ID and NetAdr are written least significant byte first.
                aBuff[ii++] = (byte)(myNode.ID & 0xFF);
                aBuff[ii++] = (byte)((myNode.ID >> 8) & 0xFF);
                aBuff[ii++] = (byte)((myNode.ID >> 16) & 0xFF);
                aBuff[ii++] = (byte)((myNode.ID >> 24) & 0xFF);
                aBuff[ii++] = (byte)(myNode.NetAdr & 0xFF);
                aBuff[ii++] = (byte)((myNode.NetAdr >> 8) & 0xFF);
                aBuff[ii++] = this.NetNum;
                aBuff[ii++] = this.PaLevel;
                aBuff[ii++] = 0x02; // Пароль в незашифрованном виде
                aBuff[ii++] = (byte)((myNode.SoftVer >> 8) & 0xFF);
                aBuff[ii++] = this.RfUseKey;
                Array.Copy(RfKey, 0, aBuff, ii, RfKey.Length);
                ii += RfKey.Length;

                // установка таймаута

                int bTimeOut = rd.setTimeOut(1000); //   таймаут на устройстве маршрутизации компьютера
                // Here ii equals the packet length, and 4+4+1+2 more bytes are added to the
                // airtime estimate.
                rd.setTimeOut(bTimeOut + RsTmOut + FreeRfKoef * 2 * (ii + 4 + 4 + 1 + 2));

                for (int jj = 0; jj < 3; jj++)
                {
                    byte[] rd_res = rd.PutPrm(TypeFunc.fSendToHost, TypePrm.tpMain, 0, aBuff);
                    // A reply counts as success only when its first byte is 0x80.
                    if (rd_res != null && rd_res.Length > 0 && rd_res[0] == 0x80)
                    {
                        isDone = true;
                        break;
                    }
                }

                rd.setTimeOut(bTimeOut); // теперь вернули кторый был до ^)

                return isDone;
            }

            if (routSoftVer >= 2)
            {
                byte[] pathToNode = this.PathToNode.ToByteArray(routSoftVer);

                // The version 2 layout has one lead byte, the path, then a 3-byte ID, a 1-byte
                // address, the net number and the PA level.
                byte[] aBuff = new byte[1 + pathToNode.Length + 6];


                int ii = 0;

                aBuff[ii++] = (byte)(0x60 + (this.PathToNode.len - 2)); // в версии 2.х таймаут не поддерживается

               
                Array.Copy(pathToNode, 0, aBuff, ii, pathToNode.Length);
                ii += pathToNode.Length;

                aBuff[ii++] = (byte)(myNode.ID & 0xFF);
                aBuff[ii++] = (byte)((myNode.ID >> 8) & 0xFF);
                aBuff[ii++] = (byte)((myNode.ID >> 16) & 0xFF);
                aBuff[ii++] = (byte)(myNode.NetAdr & 0xFF);
                aBuff[ii++] = this.NetNum;
                aBuff[ii++] = this.PaLevel;

                    // установка таймаута

                    int bTimeOut = rd.setTimeOut(1000); //   таймаут на устройстве маршрутизации компьютера
                    // Version 2 adds a fixed 8800 instead of a size-based timeout.
                    rd.setTimeOut(bTimeOut + 8800); // 400 мс на макс количество слотов

                    for (int jj = 0; jj < 3; jj++)
                    {
                        byte[] rd_res = rd.PutPrm(TypeFunc.fSendToHost, TypePrm.tpMain, 0, aBuff);
                        if (rd_res != null && rd_res.Length > 0 && rd_res[0] == 0x80)
                        {
                            isDone = true;
                            break;
                        }
                    }

                    rd.setTimeOut(bTimeOut); // теперь вернули кторый был до ^)



                return isDone;
            }
            // A router version below 2 sends nothing and reports failure.
            return isDone;
        }
        public override String ToString()
        {
            return "Параметризация радиомодуля: " + getNodeStr();

        }

    }

}
