/*
 * Moves an object to its parent's last index (top) or index 0 (back); parentless objects are
 * untouched.
 */
namespace ActionLib.Display.Utils
{
    public static class DisplayUtil
    {
        public static void bringToTop(DisplayObject obj)
        {
            if (obj.parent != null) obj.parent.setChildIndex(obj, obj.parent.numChildren - 1);
        }

        public static void sendToBack(DisplayObject obj)
        {
            if (obj.parent != null) obj.parent.setChildIndex(obj, 0);
        }
    }
}
