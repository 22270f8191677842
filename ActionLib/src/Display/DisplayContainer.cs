using System.Collections.Generic;

namespace ActionLib.Display
{
    /// <summary>
    /// Ordered children: index 0 is at the back, the last index on top.
    /// </summary>
    public class DisplayContainer : DisplayObject
    {
        readonly List<DisplayObject> _children = new List<DisplayObject>();

        public int numChildren
        {
            get { return _children.Count; }
        }

        /// <summary>
        /// A child leaves its old parent first, this one included, and goes on top.
        /// </summary>
        public void addChild(DisplayObject child)
        {
            child.detachFromContainer();
            addChildAt(child, numChildren);
        }

        public void addChildAt(DisplayObject child, int index)
        {
            child.detachFromContainer();
            _children.Insert(index, child);
            child.parent = this;
        }

        internal void removeChild(DisplayObject child)
        {
            _children.Remove(child);
            child.parent = null;
        }

        public void removeChildren()
        {
            foreach (var child in _children)
            {
                child.parent = null;
            }

            _children.Clear();
        }

        public int getChildIndex(DisplayObject child)
        {
            return _children.IndexOf(child);
        }

        public void setChildIndex(DisplayObject child, int index)
        {
            _children.Remove(child);
            _children.Insert(index, child);
        }
    }
}
