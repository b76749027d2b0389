namespace wMBus_Util
{
    partial class FrameWMBusNode
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbNodes = new System.Windows.Forms.ListBox();
            this.panelBtn = new System.Windows.Forms.Panel();
            this.btnSaveCSV = new System.Windows.Forms.Button();
            this.panelBtn.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbNodes
            // 
            this.lbNodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbNodes.HorizontalScrollbar = true;
            this.lbNodes.IntegralHeight = false;
            this.lbNodes.Location = new System.Drawing.Point(0, 0);
            this.lbNodes.Name = "lbNodes";
            this.lbNodes.Size = new System.Drawing.Size(745, 463);
            this.lbNodes.TabIndex = 0;
            // 
            // panelBtn
            // 
            this.panelBtn.Controls.Add(this.btnSaveCSV);
            this.panelBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBtn.Location = new System.Drawing.Point(0, 463);
            this.panelBtn.Name = "panelBtn";
            this.panelBtn.Size = new System.Drawing.Size(745, 34);
            this.panelBtn.TabIndex = 1;
            // 
            // btnSaveCSV
            // 
            this.btnSaveCSV.Location = new System.Drawing.Point(6, 5);
            this.btnSaveCSV.Name = "btnSaveCSV";
            this.btnSaveCSV.Size = new System.Drawing.Size(150, 23);
            this.btnSaveCSV.TabIndex = 0;
            this.btnSaveCSV.Text = "Сохранить в CSV...";
            this.btnSaveCSV.UseVisualStyleBackColor = true;
            this.btnSaveCSV.Click += new System.EventHandler(this.btnSaveCSV_Click);
            // 
            // FrameWMBusNode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbNodes);
            this.Controls.Add(this.panelBtn);
            this.Name = "FrameWMBusNode";
            this.Size = new System.Drawing.Size(745, 497);
            this.panelBtn.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.ListBox lbNodes;
        private System.Windows.Forms.Panel panelBtn;
        private System.Windows.Forms.Button btnSaveCSV;
    }
}
