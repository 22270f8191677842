/*
 * Frame count and ticks per frame that MovieClip reports instead of its default of 1.
 */
namespace ActionLib.Engine.Resources
{
    public class MovieClipResource : SpriteResource
    {
        public readonly int totalFrames;
        public readonly int ticksPerFrame;

        public MovieClipResource(int totalFrames, int ticksPerFrame = 1)
        {
            this.totalFrames = totalFrames;
            this.ticksPerFrame = ticksPerFrame;
        }
    }
}
