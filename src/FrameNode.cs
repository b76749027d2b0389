namespace wMBus_Util
{
    public partial class FrameNode : BazeFrame
    {
        public FrameNode()
        {
        }
    }
}
