namespace wMBus_Util
{
    public partial class FrameRSSI : BazeFrame
    {
        public FrameRSSI()
        {
        }
    }
}
