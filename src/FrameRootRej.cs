namespace wMBus_Util
{
    public partial class FrameRootRej : BazeFrame
    {
        public FrameRootRej()
        {
        }
    }
}
