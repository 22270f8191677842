/*
 * What FrameAnimation steps: a settable frame index and a frame count.
 */
namespace ActionLib.Display
{
    public interface IFrameAnimable
    {
        int currentFrame { get; set; }
        int totalFrames { get; }
    }
}
