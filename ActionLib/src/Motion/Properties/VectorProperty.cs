using System;
using Microsoft.Xna.Framework;

namespace ActionLib.Motion.Properties
{
    /// <summary>
    /// A Vector2 value of a T that tweens can read and write.
    /// </summary>
    public class VectorProperty<T>
    {
        public readonly Func<T, Vector2> getter;
        public readonly Action<T, Vector2> setter;

        public VectorProperty(Func<T, Vector2> getter, Action<T, Vector2> setter)
        {
            this.getter = getter;
            this.setter = setter;
        }
    }
}
