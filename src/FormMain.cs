using System;
using System.IO;
using System.Windows.Forms;

namespace wMBus_Util
{
    public partial class FormMain : Form
    {
        private DASRegister reg;
        private RoutDrv rd;
        private string iniPath;

        public FormMain()
        {
            InitializeComponent();
            reg = new DASRegister();
            rd = new RoutDrv(null);
            UpdateKeys();
            iniPath = Path.ChangeExtension(Application.ExecutablePath, "ini");
            tbCon.Text = IniFiles.GetString(iniPath, "CON", "Connection", new ConnectionTcp().SaveToString(false));
            frameCfgRM.SelectedIndexChange = frameCfgRM_SelectedIndexChange;
            UpdateButtons();
        }

        /// <summary>
        /// Коды функций записи и очистки даёт только зарегистрированная копия, иначе 0.
        /// </summary>
        private void UpdateKeys()
        {
            rd.WrKey = reg.GetWriteKey();
            rd.ClrKey = reg.GetClearKey();
        }

        private void UpdateButtons()
        {
            btnRead.Text = frameCfgRM.GetBRName();
            btnRead.Enabled = frameCfgRM.isRead();
            btnWrite.Text = frameCfgRM.GetBWName();
            btnWrite.Enabled = frameCfgRM.isWrite();
            btnClear.Text = frameCfgRM.GetBCName();
            btnClear.Enabled = frameCfgRM.isClear();
        }

        private void frameCfgRM_SelectedIndexChange(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void mnuReg_Click(object sender, EventArgs e)
        {
            using (DlgReg dlg = new DlgReg(reg))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK && reg.SaveToIni())
                    lblStatus.Text = "Программа зарегистрирована";
            }
            UpdateKeys();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (rd.con != null)
            {
                rd.con.Disconnect();
                rd.con = null;
                btnConnect.Text = "Подключить";
                lblStatus.Text = "Отключено";
                return;
            }
            Connection con = Connection.LoadFromString(tbCon.Text);
            if (con == null)
            {
                lblStatus.Text = "Неверная строка подключения";
                return;
            }
            IniFiles.SetString(iniPath, "CON", "Connection", tbCon.Text);
            lblStatus.Text = "Подключение...";
            if (!con.Connect())
            {
                lblStatus.Text = "Не удалось подключиться";
                return;
            }
            rd.con = con;
            btnConnect.Text = "Отключить";
            lblStatus.Text = "Подключено";
        }

        private void RunOp(Action<RoutDrv> op)
        {
            rd.OpName = "";
            btnConnect.Enabled = false; // the exchange keeps the window live while it waits for a reply
            op(rd);
            btnConnect.Enabled = true;
            lblStatus.Text = rd.OpName + ": " + (rd.TpRes == TypeResponse.trOk ? "выполнено" :
                rd.TpRes == TypeResponse.trNoResp ? "нет ответа" : "ошибочный ответ");
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            RunOp(frameCfgRM.Read);
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            RunOp(frameCfgRM.Write);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            RunOp(frameCfgRM.Clear);
        }
    }
}
