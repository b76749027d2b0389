namespace wMBus_Util
{
    partial class FrameCfgRM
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
            this.tabControlRM = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.frameConf = new wMBus_Util.FrameConf();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.frameRootRej = new wMBus_Util.FrameRootRej();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.frameNode = new wMBus_Util.FrameNode();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.frameWMBusNode = new wMBus_Util.FrameWMBusNode();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.frameRSSI = new wMBus_Util.FrameRSSI();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.frameNetRFs = new   wMBus_Util.FrameNetRFs();
            this.frameNodesCfg = new wMBus_Util.FrameNodesCfg();
            this.tabControlRM.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlRM
            // 
            this.tabControlRM.Controls.Add(this.tabPage3);
            this.tabControlRM.Controls.Add(this.tabPage4);
            this.tabControlRM.Controls.Add(this.tabPage1);
            this.tabControlRM.Controls.Add(this.tabPage2);
            this.tabControlRM.Controls.Add(this.tabPage5);
            this.tabControlRM.Controls.Add(this.tabPage6);
            this.tabControlRM.Controls.Add(this.tabPage7);
            this.tabControlRM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlRM.Location = new System.Drawing.Point(0, 0);
            this.tabControlRM.Name = "tabControlRM";
            this.tabControlRM.SelectedIndex = 0;
            this.tabControlRM.Size = new System.Drawing.Size(759, 529);
            this.tabControlRM.TabIndex = 3;
            this.tabControlRM.SelectedIndexChanged += new System.EventHandler(this.tabControlRM_SelectedIndexChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.frameConf);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(751, 503);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Конфигурация маршрутизатора";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // frameConf
            // 
            this.frameConf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameConf.Location = new System.Drawing.Point(3, 3);
            this.frameConf.Name = "frameConf";
            this.frameConf.Size = new System.Drawing.Size(745, 497);
            this.frameConf.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.frameRootRej);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(751, 503);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Режим работы маршрутизатора";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // frameRootRej
            // 
            this.frameRootRej.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameRootRej.Location = new System.Drawing.Point(0, 0);
            this.frameRootRej.Name = "frameRootRej";
            this.frameRootRej.Size = new System.Drawing.Size(751, 503);
            this.frameRootRej.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.frameNode);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(751, 503);
            this.tabPage1.TabIndex = 4;
            this.tabPage1.Text = "Узлы маршрутизатора";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // frameNode
            // 
            this.frameNode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameNode.Location = new System.Drawing.Point(3, 3);
            this.frameNode.Name = "frameNode";
            this.frameNode.Size = new System.Drawing.Size(745, 497);
            this.frameNode.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.frameWMBusNode);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(751, 503);
            this.tabPage2.TabIndex = 5;
            this.tabPage2.Text = "Узлы wM-Bus";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // frameWMBusNode
            // 
            this.frameWMBusNode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameWMBusNode.Location = new System.Drawing.Point(3, 3);
            this.frameWMBusNode.Name = "frameWMBusNode";
            this.frameWMBusNode.Size = new System.Drawing.Size(745, 497);
            this.frameWMBusNode.TabIndex = 0;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.frameRSSI);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(751, 503);
            this.tabPage5.TabIndex = 6;
            this.tabPage5.Text = "Уровень сигнала";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // frameRSSI
            // 
            this.frameRSSI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameRSSI.Location = new System.Drawing.Point(3, 3);
            this.frameRSSI.Name = "frameRSSI";
            this.frameRSSI.Size = new System.Drawing.Size(745, 497);
            this.frameRSSI.TabIndex = 0;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.frameNodesCfg);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(751, 503);
            this.tabPage6.TabIndex = 7;
            this.tabPage6.Text = "Параметризация по списку узлов";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.frameNetRFs);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(751, 503);
            this.tabPage7.TabIndex = 8;
            this.tabPage7.Text = "Поиск сети RFs";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // frameNetRFs
            // 
            this.frameNetRFs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameNetRFs.Location = new System.Drawing.Point(3, 3);
            this.frameNetRFs.Name = "frameNetRFs";
            this.frameNetRFs.Size = new System.Drawing.Size(745, 497);
            this.frameNetRFs.TabIndex = 0;
            // 
            // frameNodesCfg
            // 
            this.frameNodesCfg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameNodesCfg.Location = new System.Drawing.Point(3, 3);
            this.frameNodesCfg.Name = "frameNodesCfg";
            this.frameNodesCfg.Size = new System.Drawing.Size(745, 497);
            this.frameNodesCfg.TabIndex = 0;
            // 
            // FrameCfgRM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlRM);
            this.Name = "FrameCfgRM";
            this.Size = new System.Drawing.Size(759, 529);
            this.tabControlRM.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public DSelectedIndexChange SelectedIndexChange;
        private BazeFrame[] tabFrame;

        public FrameCfgRM()
        {
            InitializeComponent();
            tabFrame = new BazeFrame[7];
            tabFrame[0] = frameConf;
            tabFrame[1] = frameRootRej;
            tabFrame[2] = frameNode;
            tabFrame[3] = frameWMBusNode;
            tabFrame[4] = frameRSSI;
            tabFrame[5] = frameNodesCfg;
            tabFrame[6] = frameNetRFs;
            isR = tabFrame[tabControlRM.SelectedIndex].isRead();
            isW = tabFrame[tabControlRM.SelectedIndex].isWrite();
            isC = tabFrame[tabControlRM.SelectedIndex].isClear();
            nameBtnR = tabFrame[tabControlRM.SelectedIndex].GetBRName();
            nameBtnW = tabFrame[tabControlRM.SelectedIndex].GetBWName();
            nameBtnC = tabFrame[tabControlRM.SelectedIndex].GetBCName();

        }

        private void tabControlRM_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            isR = tabFrame[tabControlRM.SelectedIndex].isRead();
            isW = tabFrame[tabControlRM.SelectedIndex].isWrite();
            isC = tabFrame[tabControlRM.SelectedIndex].isClear();
            nameBtnR = tabFrame[tabControlRM.SelectedIndex].GetBRName();
            nameBtnW = tabFrame[tabControlRM.SelectedIndex].GetBWName();
            nameBtnC = tabFrame[tabControlRM.SelectedIndex].GetBCName();

            SelectedIndexChange(sender, e);
        }

        public override void Read(RoutDrv rd)
        {
            tabFrame[tabControlRM.SelectedIndex].Read(rd);
            tabControlRM_SelectedIndexChanged(null, null);
        }

        public override void Write(RoutDrv wr)
        {
            tabFrame[tabControlRM.SelectedIndex].Write(wr);
            tabControlRM_SelectedIndexChanged(null, null);
        }

        public override void Clear(RoutDrv wr)
        {
            tabFrame[tabControlRM.SelectedIndex].Clear(wr);
            tabControlRM_SelectedIndexChanged(null, null);
        }
    }
}
