namespace wMBus_Util
{
    public partial class FrameNetRFs : BazeFrame
    {
        public FrameNetRFs()
        {
        }
    }
}
