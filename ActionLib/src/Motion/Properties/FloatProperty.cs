using System;

namespace ActionLib.Motion.Properties
{
    /// <summary>
    /// A float value of a T that tweens can read and write.
    /// </summary>
    public class FloatProperty<T>
    {
        public readonly Func<T, float> getter;
        public readonly Action<T, float> setter;

        public FloatProperty(Func<T, float> getter, Action<T, float> setter)
        {
            this.getter = getter;
            this.setter = setter;
        }
    }
}
