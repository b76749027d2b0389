namespace wMBus_Util
{
    partial class FrameRootRej
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.nudMode = new System.Windows.Forms.NumericUpDown();
            this.cbTransit = new System.Windows.Forms.CheckBox();
            this.lbInfo = new System.Windows.Forms.ListBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudMode)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Режим работы:";
            // 
            // nudMode
            // 
            this.nudMode.Location = new System.Drawing.Point(137, 12);
            this.nudMode.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudMode.Name = "nudMode";
            this.nudMode.Size = new System.Drawing.Size(110, 20);
            this.nudMode.TabIndex = 1;
            // 
            // cbTransit
            // 
            this.cbTransit.AutoSize = true;
            this.cbTransit.Location = new System.Drawing.Point(270, 13);
            this.cbTransit.Name = "cbTransit";
            this.cbTransit.TabIndex = 2;
            this.cbTransit.Text = "Транзит";
            this.cbTransit.UseVisualStyleBackColor = true;
            // 
            // lbInfo
            // 
            this.lbInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbInfo.IntegralHeight = false;
            this.lbInfo.Location = new System.Drawing.Point(12, 44);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(721, 441);
            this.lbInfo.TabIndex = 3;
            // 
            // FrameRootRej
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.cbTransit);
            this.Controls.Add(this.nudMode);
            this.Controls.Add(this.label1);
            this.Name = "FrameRootRej";
            this.Size = new System.Drawing.Size(745, 497);
            ((System.ComponentModel.ISupportInitialize)(this.nudMode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.NumericUpDown nudMode;
        public System.Windows.Forms.CheckBox cbTransit;
        public System.Windows.Forms.ListBox lbInfo;
    }
}
