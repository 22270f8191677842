/*
 * Reference to an element that forgets the element once it is disposed; the getter, isEmpty and
 * hasValue all clear a disposed element.
 */
namespace ActionLib.Engine.Core
{
    public class ElementReference<T> where T : ElementBase
    {
        T _element;

        public T value
        {
            get
            {
                if (_element != null && _element.isDisposed) _element = null;

                return _element;
            }
            set
            {
                _element = value;
            }
        }

        public bool isEmpty { get { return value == null; } }
        public bool hasValue { get { return value != null; } }

        public void clear()
        {
            value = null;
        }
    }
}
