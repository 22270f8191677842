/*
 * Walks a container's child list from a given head, yields only elements of type T and skips the
 * rest. Links are read live, so removing the current element clears its next link and ends the
 * walk.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ActionLib.Engine.Core
{
    public struct ComponentIterator<T> : IEnumerator<T> where T : ElementBase
    {
        private ElementBase _head;
        private ElementBase _current;
        private bool _started;

        object IEnumerator.Current
        {
            get { return _current; }
        }

        public ComponentIterator(ElementBase head)
        {
            _head = head;
            _current = null;
            _started = false;
        }

        public T Current
        {
            get { return (T)_current; }
        }

        public void Dispose()
        {

        }

        /// <summary>
        /// The first call starts at the head itself rather than its successor, so the head can be
        /// yielded.
        /// </summary>
        public bool MoveNext()
        {
            if (!_started)
            {
                _started = true;
                _current = _head;
            }
            else if (_current != null) _current = _current.next;

            while (_current != null && !(_current is T))
            {
                _current = _current.next;
            }

            return _current != null;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }
    }
}
