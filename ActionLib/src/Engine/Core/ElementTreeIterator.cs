using System;
using System.Collections;
using System.Collections.Generic;

namespace ActionLib.Engine.Core
{
    /// <summary>
    /// Depth-first pre-order walk over the root and everything below it.
    /// </summary>
    public struct ElementTreeIterator : IEnumerator<ElementBase>
    {
        readonly ElementContainer _root;
        ElementBase _current;

        object IEnumerator.Current
        {
            get { return _current; }
        }

        public ElementTreeIterator(ElementContainer root)
        {
            _root = root;
            _current = null;
        }

        public ElementBase Current
        {
            get { return _current; }
        }
        
        public bool MoveNext()
        {
            // first iteration
            if (_current == null)
            {
                _current = _root;
                return true;
            }

            // target will be not null if current container has children and we should go down to them
            var container = _current as ElementContainer;
            if (container != null && container.head != null)
            {
                _current = container.head;
                return true;
            }

            // a root without children ends the walk: its siblings and parents are outside it
            if (_current == _root)
            {
                _current = null;
                return false;
            }

            // if target is null - check sibling element. If it's present - move to it
            if (_current.next != null)
            {
                _current = _current.next;
                return true;
            }

            // go up until next sibling is found
            container = _current.parent;
            // Climbs until it finds an ancestor with a next sibling, stopping at the root.
            while (container != null && container != _root && container.next == null)
            {
                _current = container;
                container = _current.parent;
            }

            // if no sibling was found - iteration is complete
            _current = container != null && container != _root ? container.next : null;

            return _current != null;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
            
        }
    }
}
