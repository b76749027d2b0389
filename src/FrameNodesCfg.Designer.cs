namespace wMBus_Util
{
    partial class FrameNodesCfg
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
            this.lbTasks = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lbTasks
            // 
            this.lbTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbTasks.FormattingEnabled = true;
            this.lbTasks.HorizontalScrollbar = true;
            this.lbTasks.IntegralHeight = false;
            this.lbTasks.Location = new System.Drawing.Point(0, 0);
            this.lbTasks.Name = "lbTasks";
            this.lbTasks.Size = new System.Drawing.Size(745, 497);
            this.lbTasks.TabIndex = 0;
            // 
            // FrameNodesCfg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbTasks);
            this.Name = "FrameNodesCfg";
            this.Size = new System.Drawing.Size(745, 497);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.ListBox lbTasks;
    }
}
