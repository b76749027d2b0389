namespace wMBus_Util
{
    public partial class FrameConf : BazeFrame
    {
        public FrameConf()
        {
        }
    }
}
