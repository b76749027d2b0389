namespace wMBus_Util
{
    partial class FrameRSSI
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
            this.panelMin = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.nudMin = new System.Windows.Forms.NumericUpDown();
            this.lbRSSI = new System.Windows.Forms.ListBox();
            this.panelMin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMin)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMin
            // 
            this.panelMin.Controls.Add(this.label1);
            this.panelMin.Controls.Add(this.nudMin);
            this.panelMin.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMin.Location = new System.Drawing.Point(0, 0);
            this.panelMin.Name = "panelMin";
            this.panelMin.Size = new System.Drawing.Size(745, 32);
            this.panelMin.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(180, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Минимальный уровень сигнала, дБм:";
            // 
            // nudMin
            // 
            this.nudMin.Location = new System.Drawing.Point(220, 6);
            this.nudMin.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            this.nudMin.Minimum = new decimal(new int[] { 128, 0, 0, -2147483648 });
            this.nudMin.Name = "nudMin";
            this.nudMin.Size = new System.Drawing.Size(60, 20);
            this.nudMin.TabIndex = 1;
            // 
            // lbRSSI
            // 
            this.lbRSSI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbRSSI.IntegralHeight = false;
            this.lbRSSI.Location = new System.Drawing.Point(0, 32);
            this.lbRSSI.Name = "lbRSSI";
            this.lbRSSI.Size = new System.Drawing.Size(745, 465);
            this.lbRSSI.TabIndex = 1;
            // 
            // FrameRSSI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbRSSI);
            this.Controls.Add(this.panelMin);
            this.Name = "FrameRSSI";
            this.Size = new System.Drawing.Size(745, 497);
            this.panelMin.ResumeLayout(false);
            this.panelMin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMin)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelMin;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudMin;
        public System.Windows.Forms.ListBox lbRSSI;
    }
}
