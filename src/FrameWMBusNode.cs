namespace wMBus_Util
{
    public partial class FrameWMBusNode : BazeFrame
    {
        public FrameWMBusNode()
        {
        }
    }
}
