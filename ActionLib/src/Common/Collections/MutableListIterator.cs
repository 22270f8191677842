using System.Collections.Generic;

namespace ActionLib.Common.Collections
{
    /// <summary>
    /// Walks a list and is the one that changes it during the walk: added items are appended and
    /// visited later in the same walk, and removing an item does not skip the one after the
    /// current.
    /// </summary>
    public class MutableListIterator<T>
    {
        readonly List<T> _list;
        int _index = -1;

        public bool listWasChanged { get; private set; }

        public MutableListIterator(List<T> list)
        {
            _list = list;
        }

        public T Current
        {
            get { return _list[_index]; }
        }

        public bool MoveNext()
        {
            _index++;
            return _index < _list.Count;
        }

        public void add(T item)
        {
            _list.Add(item);
            listWasChanged = true;
        }

        public void remove(T item)
        {
            var index = _list.IndexOf(item);
            if (index == -1) return;

            _list.RemoveAt(index);
            // Items at or before the current one shift the walk back by one.
            if (index <= _index) _index--;
            listWasChanged = true;
        }
    }
}
