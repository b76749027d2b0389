/*
 * Holds the tab control and the frame placed on each of its seven pages. The constructor maps each
 * tab index to one frame, and Read, Write and Clear go to the selected tab's frame.
 */
using System.Windows.Forms;

namespace wMBus_Util
{
    public partial class FrameCfgRM : BazeFrame
    {
        private TabPage tabPage3;
        private FrameConf frameConf;
        private TabPage tabPage4;
        private FrameRootRej frameRootRej;
        public TabControl tabControlRM;
        private TabPage tabPage1;
        private FrameNode frameNode;
        private TabPage tabPage2;
        private FrameWMBusNode frameWMBusNode;
        private TabPage tabPage5;
        private FrameRSSI frameRSSI;
        private TabPage tabPage6;
        private TabPage tabPage7;
        private FrameNetRFs frameNetRFs;
        private FrameNodesCfg frameNodesCfg;
    }
}
