/*
 * Holds the state of one display-list item as public fields, with width, height, x, y, scaleX and
 * scaleY reading and writing single axes of the size, position and scale vectors. The constructor
 * runs resetState, so a new object and a reset one start alike. parent changes only through
 * DisplayContainer, which adds or removes the child and sets or clears parent together.
 * totalFrames and ticksPerFrame default to 1 for subclasses to override.
 */
using Microsoft.Xna.Framework;

namespace ActionLib.Display
{
    /// <summary>
    /// State of an object on the display list. Drawing is the renderer's and is not done here.
    /// </summary>
    public class DisplayObject
    {
        public string name;
        public Color color;
        public float brightness;
        public Vector2 size;
        public float alpha;
        public Vector2 scale;
        public float rotation;
        public bool visible;
        public Vector2 position;
        public bool useParentColor;
        public int currentFrame;

        public DisplayObject()
        {
            resetState();
        }

        /// <summary>
        /// Settable only inside the library, so the container's child list and this field stay
        /// matched.
        /// </summary>
        public DisplayContainer parent { get; internal set; }

        public float width
        {
            get { return size.X; }
            set { size.X = value; }
        }

        public float height
        {
            get { return size.Y; }
            set { size.Y = value; }
        }

        public float scaleX
        {
            get { return scale.X; }
            set { scale.X = value; }
        }

        public float scaleY
        {
            get { return scale.Y; }
            set { scale.Y = value; }
        }

        /// <summary>
        /// Sets both axes; reads the horizontal one.
        /// </summary>
        public float scaleXY
        {
            get { return scale.X; }
            set { scale = new Vector2(value, value); }
        }

        public float x
        {
            get { return position.X; }
            set { position.X = value; }
        }

        public float y
        {
            get { return position.Y; }
            set { position.Y = value; }
        }

        public virtual int totalFrames
        {
            get { return 1; }
        }

        public virtual int ticksPerFrame
        {
            get { return 1; }
        }

        public void detachFromContainer()
        {
            // The container's removeChild clears parent, so this is null afterwards; with no
            // parent nothing happens.
            if (parent != null) parent.removeChild(this);
        }

        /// <summary>
        /// Puts back the values of a new object; name and parent stay.
        /// </summary>
        protected void resetState()
        {
            color = Color.White;
            brightness = 0;
            size = Vector2.Zero;
            alpha = 1;
            scale = Vector2.One;
            rotation = 0;
            visible = true;
            position = Vector2.Zero;
            useParentColor = false;
            currentFrame = 0;
        }
    }
}
