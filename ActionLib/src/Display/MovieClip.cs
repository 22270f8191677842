using ActionLib.Engine.Resources;

namespace ActionLib.Display
{
    /// <summary>
    /// Sprite whose frame count and speed come from its MovieClipResource; reuse goes back to
    /// frame 0.
    /// </summary>
    public class MovieClip : Sprite
    {
        public override int totalFrames
        {
            get
            {
                var clipResource = resource as MovieClipResource;
                return clipResource != null ? clipResource.totalFrames : base.totalFrames;
            }
        }

        public override int ticksPerFrame
        {
            get
            {
                var clipResource = resource as MovieClipResource;
                return clipResource != null ? clipResource.ticksPerFrame : base.ticksPerFrame;
            }
        }
    }
}
