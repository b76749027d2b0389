/*
 * Modal registration form built around a DASRegister. The constructor shows the machine ID as five
 * hex fields and the held key as three. The Register button parses the key fields as hex and
 * passes them to SetKey, which keeps the key only if it verifies. A clipboard menu copies the ID
 * as dot-joined text and pastes a key of three dot-separated four-character parts. TextChanged
 * handlers move focus to the next field as each key part reaches four characters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace wMBus_Util
{
    public class DlgReg : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbID1;
        private System.Windows.Forms.TextBox tbID2;
        private System.Windows.Forms.TextBox tbID3;
        private System.Windows.Forms.TextBox tbID4;
        private System.Windows.Forms.TextBox tbID5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbKey1;
        private System.Windows.Forms.TextBox tbKey2;
        private System.Windows.Forms.TextBox tbKey3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem буферОбменаToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuCtrlC;
        private System.Windows.Forms.ToolStripMenuItem mnuCtrlV;

        /// <summary>
        /// Shared with the caller, so a key accepted here stays in that object after the form
        /// closes.
        /// </summary>
        private DASRegister reg;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbID1 = new System.Windows.Forms.TextBox();
            this.tbID2 = new System.Windows.Forms.TextBox();
            this.tbID3 = new System.Windows.Forms.TextBox();
            this.tbID4 = new System.Windows.Forms.TextBox();
            this.tbID5 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbKey1 = new System.Windows.Forms.TextBox();
            this.tbKey2 = new System.Windows.Forms.TextBox();
            this.tbKey3 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.буферОбменаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCtrlC = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCtrlV = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(47, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Ваш ID:";
            // 
            // tbID1
            // 
            this.tbID1.Enabled = false;
            this.tbID1.Location = new System.Drawing.Point(98, 33);
            this.tbID1.MaxLength = 4;
            this.tbID1.Name = "tbID1";
            this.tbID1.Size = new System.Drawing.Size(58, 20);
            this.tbID1.TabIndex = 1;
            this.tbID1.Text = "0000";
            this.tbID1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbID2
            // 
            this.tbID2.Enabled = false;
            this.tbID2.Location = new System.Drawing.Point(162, 33);
            this.tbID2.MaxLength = 4;
            this.tbID2.Name = "tbID2";
            this.tbID2.Size = new System.Drawing.Size(58, 20);
            this.tbID2.TabIndex = 2;
            this.tbID2.Text = "0000";
            this.tbID2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbID3
            // 
            this.tbID3.Enabled = false;
            this.tbID3.Location = new System.Drawing.Point(226, 33);
            this.tbID3.MaxLength = 4;
            this.tbID3.Name = "tbID3";
            this.tbID3.Size = new System.Drawing.Size(58, 20);
            this.tbID3.TabIndex = 3;
            this.tbID3.Text = "0000";
            this.tbID3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbID4
            // 
            this.tbID4.Enabled = false;
            this.tbID4.Location = new System.Drawing.Point(290, 33);
            this.tbID4.MaxLength = 4;
            this.tbID4.Name = "tbID4";
            this.tbID4.Size = new System.Drawing.Size(58, 20);
            this.tbID4.TabIndex = 4;
            this.tbID4.Text = "0000";
            this.tbID4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbID5
            // 
            this.tbID5.Enabled = false;
            this.tbID5.Location = new System.Drawing.Point(354, 33);
            this.tbID5.MaxLength = 2;
            this.tbID5.Name = "tbID5";
            this.tbID5.Size = new System.Drawing.Size(58, 20);
            this.tbID5.TabIndex = 5;
            this.tbID5.Text = "00";
            this.tbID5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Введите ключ:";
            // 
            // tbKey1
            // 
            this.tbKey1.Location = new System.Drawing.Point(98, 62);
            this.tbKey1.MaxLength = 4;
            this.tbKey1.Name = "tbKey1";
            this.tbKey1.Size = new System.Drawing.Size(58, 20);
            this.tbKey1.TabIndex = 7;
            this.tbKey1.Text = "0000";
            this.tbKey1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbKey1.TextChanged += new System.EventHandler(this.tbKey1_TextChanged);
            // 
            // tbKey2
            // 
            this.tbKey2.Location = new System.Drawing.Point(162, 62);
            this.tbKey2.MaxLength = 4;
            this.tbKey2.Name = "tbKey2";
            this.tbKey2.Size = new System.Drawing.Size(58, 20);
            this.tbKey2.TabIndex = 8;
            this.tbKey2.Text = "0000";
            this.tbKey2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbKey2.TextChanged += new System.EventHandler(this.tbKey2_TextChanged);
            // 
            // tbKey3
            // 
            this.tbKey3.Location = new System.Drawing.Point(226, 62);
            this.tbKey3.MaxLength = 4;
            this.tbKey3.Name = "tbKey3";
            this.tbKey3.Size = new System.Drawing.Size(58, 20);
            this.tbKey3.TabIndex = 9;
            this.tbKey3.Text = "0000";
            this.tbKey3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbKey3.TextChanged += new System.EventHandler(this.tbKey3_TextChanged);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(273, 104);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(85, 23);
            this.button1.TabIndex = 10;
            this.button1.Text = "Регистрация";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(364, 104);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 11;
            this.button2.Text = "Отмена";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.буферОбменаToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(451, 24);
            this.menuStrip1.TabIndex = 12;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // буферОбменаToolStripMenuItem
            // 
            this.буферОбменаToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCtrlC,
            this.mnuCtrlV});
            this.буферОбменаToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.буферОбменаToolStripMenuItem.Name = "буферОбменаToolStripMenuItem";
            this.буферОбменаToolStripMenuItem.Size = new System.Drawing.Size(102, 20);
            this.буферОбменаToolStripMenuItem.Text = "Буфер обмена";
            // 
            // mnuCtrlC
            // 
            this.mnuCtrlC.Name = "mnuCtrlC";
            this.mnuCtrlC.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.mnuCtrlC.Size = new System.Drawing.Size(249, 22);
            this.mnuCtrlC.Text = "Скопировать ID в буфер";
            this.mnuCtrlC.Click += new System.EventHandler(this.mnuCtrlC_Click);
            // 
            // mnuCtrlV
            // 
            this.mnuCtrlV.Name = "mnuCtrlV";
            this.mnuCtrlV.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.mnuCtrlV.Size = new System.Drawing.Size(249, 22);
            this.mnuCtrlV.Text = "Ввести ключ из буфера";
            this.mnuCtrlV.Click += new System.EventHandler(this.mnuCtrlV_Click);
            // 
            // DlgReg
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(451, 139);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tbKey3);
            this.Controls.Add(this.tbKey2);
            this.Controls.Add(this.tbKey1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbID5);
            this.Controls.Add(this.tbID4);
            this.Controls.Add(this.tbID3);
            this.Controls.Add(this.tbID2);
            this.Controls.Add(this.tbID1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgReg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Регистрация программы";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public DlgReg(DASRegister _reg)
        {
            InitializeComponent();

            reg = _reg;

            int[] id;
            id = reg.GetUserID();

            // ID words are at most 0xFFFF, so four hex digits always fit; 0x1A shows as "001A".
            // The fifth word is a byte, hence two digits.
            tbID1.Text = id[0].ToString("X").PadLeft(4, '0');
            tbID2.Text = id[1].ToString("X").PadLeft(4, '0');
            tbID3.Text = id[2].ToString("X").PadLeft(4, '0');
            tbID4.Text = id[3].ToString("X").PadLeft(4, '0');
            tbID5.Text = id[4].ToString("X").PadLeft(2, '0');


            int[] key;
            key = reg.GetKey();

            // GetKey returns null until a key has been accepted, so zeros are shown instead.
            if (key == null)
                key = new int[3];

            if (key.Length != 3)
                key = new int[3];

            // Filling tbKey1 clears tbKey2 through its TextChanged handler, so the fields must be
            // set first to last.
            tbKey1.Text = key[0].ToString("X").PadLeft(4, '0');
            tbKey2.Text = key[1].ToString("X").PadLeft(4, '0');
            tbKey3.Text = key[2].ToString("X").PadLeft(4, '0');
        }

        /// <summary>
        /// The outcome is kept only in reg; button1 carries DialogResult.OK, so a modal form closes
        /// with OK whether or not the key was accepted.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            int[] NewKey= new int[3];
           
            try
            {

                // Non-hex or empty text throws here and ends in the same message as a failed
                // verification.
                NewKey[0] = int.Parse(tbKey1.Text, System.Globalization.NumberStyles.AllowHexSpecifier);
                NewKey[1] = int.Parse(tbKey2.Text, System.Globalization.NumberStyles.AllowHexSpecifier);
                NewKey[2] = int.Parse(tbKey3.Text, System.Globalization.NumberStyles.AllowHexSpecifier);

                if (!reg.SetKey(NewKey)) //если не смогли верифицировать ключ,то исключение
                    throw new System.Exception();
               
            }
            catch
            {
                MessageBox.Show("Неверный ключ!!!");
            }

        }

        private void mnuCtrlC_Click(object sender, EventArgs e)
        {
            // Produces text such as "1A2B.0C3D.4E5F.6071.8A".
            string str = tbID1.Text + "." + tbID2.Text + "." + tbID3.Text + "." + tbID4.Text + "." + tbID5.Text;
            Clipboard.SetText(str);
        }

        private void mnuCtrlV_Click(object sender, EventArgs e)
        {
            if (Clipboard.ContainsText())
            {
                string str = Clipboard.GetText();

                // Anything other than exactly three parts of four characters is ignored without a
                // message; hex content is checked only on Register.
                string[] s = str.Split('.');

                if (s.Length != 3)
                    return;

                for (int i = 0; i < s.Length; i++)
                {
                    if (s[i].Length != 4)
                        return;
                }

                // Set in this order for the same reason as in the constructor: each assignment
                // clears the next field before that field is filled.
                tbKey1.Text = s[0];
                tbKey2.Text = s[1];
                tbKey3.Text = s[2];
            }
        }

        private void tbKey1_TextChanged(object sender, EventArgs e)
        {
            // Clearing tbKey2 before focusing it lets the next part be typed fresh; fewer than
            // four characters does not move on.
            if (tbKey1.Text.Length == 4)
            {
                tbKey2.Text = "";
                tbKey2.Focus();
            }
        }

        private void tbKey2_TextChanged(object sender, EventArgs e)
        {
            if (tbKey2.Text.Length == 4)
            {
                tbKey3.Text = "";
                tbKey3.Focus();
            }
        }

        private void tbKey3_TextChanged(object sender, EventArgs e)
        {
            if (tbKey3.Text.Length == 4)
            {
                button1.Focus();
            }
        }

    }
}
