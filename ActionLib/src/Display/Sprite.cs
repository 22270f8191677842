using ActionLib.Engine.Resources;

namespace ActionLib.Display
{
    public class Sprite : DisplayObject
    {
        public SpriteResource resource;
        public bool flipHorizontal;
        public bool flipVertical;

        /// <summary>
        /// Back to the state of a new sprite, resource included; the sprite stays in its container.
        /// </summary>
        public void reuse()
        {
            resetState();
            resource = null;
            flipHorizontal = false;
            flipVertical = false;
        }
    }
}
