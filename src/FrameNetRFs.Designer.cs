namespace wMBus_Util
{
    partial class FrameNetRFs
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
            this.lbNets = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lbNets
            // 
            this.lbNets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbNets.HorizontalScrollbar = true;
            this.lbNets.IntegralHeight = false;
            this.lbNets.Location = new System.Drawing.Point(0, 0);
            this.lbNets.Name = "lbNets";
            this.lbNets.Size = new System.Drawing.Size(745, 497);
            this.lbNets.TabIndex = 0;
            // 
            // FrameNetRFs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbNets);
            this.Name = "FrameNetRFs";
            this.Size = new System.Drawing.Size(745, 497);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.ListBox lbNets;
    }
}
