namespace wMBus_Util
{
    public partial class FrameNodesCfg : BazeFrame
    {
        public FrameNodesCfg()
        {
        }
    }
}
