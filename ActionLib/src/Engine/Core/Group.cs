/*
 * Keeps a list of its initialized members under the same membership rules as FastGroup. During
 * forEach, registration changes are handed to a MutableListIterator instead of the list, and one
 * change notification is sent after the loop if the list changed. Outside iteration, each change
 * notifies at once.
 */
using System;
using System.Collections.Generic;
using ActionLib.Common.Collections;
using ActionLib.Common.Utils;

namespace ActionLib.Engine.Core
{
    public class Group<T> : GroupBase, IGroup<T> where T : ElementBase
    {
        protected List<T> items;
        MutableListIterator<T> _iterator;
        bool _isIterationPhase;

        public event Action<object> emptyEvent;
        public event Action<object> changeEvent;

        public Group(int initialCapacity)
        {
            items = new List<T>(initialCapacity);
        }

        public Group()
        {
            items = new List<T>();
        }

        public T this[int i]
        {
            get { return items[i]; }
        }

        public int count { get { return items.Count; } }

        // Implementing GroupBase
        public override bool isEmpty
        {
            get { return items.Count == 0; }
        }

        public void add(T item)
        {
            if (item.groups == null) item.groups = new List<GroupBase>();

            if (item.groups.Contains(this)) throw new Exception("Item is already added to this group");
            
            item.groups.Add(this);

            if(item.initialized) registerItem(item);
        }

        public void remove(T item)
        {
            if (item.groups == null) throw new Exception("Item is not added to this group");
            
            var index = item.groups.IndexOf(this);

            if(index == -1) throw new Exception("Item is not added to this group");

            item.groups.RemoveAt(index);
            if (item.isInitialized) unregisterItem(item);
        }

        // Implementing GroupBase
        internal override void registerItem(ElementBase item)
        {
            // Inside forEach the list is being walked, so the iterator takes the change and
            // notification waits until the loop ends.
            if (_isIterationPhase)
            {
                _iterator.add(item as T);
            }
            else
            {
                items.Add(item as T);
                EventUtil.dispatch(changeEvent, this);
            }
        }

        // Implementing GroupBase
        internal override void unregisterItem(ElementBase item)
        {
            if (_isIterationPhase)
            {
                _iterator.remove(item as T);
            }
            else
            {
                // List.Remove drops only the first equal entry; add rejects duplicates, so there
                // is only one.
                items.Remove(item as T);
                dispatchChange();
            }
        }

        public void forEach(Action<T> action)
        {
            _isIterationPhase = true;
            // A new iterator is made on each call and kept in the field so registerItem and
            // unregisterItem can reach it.
            _iterator = new MutableListIterator<T>(items);

            while (_iterator.MoveNext())
            {
                action(_iterator.Current);
            }

            _isIterationPhase = false;

            // Listeners hear about every change made by the callbacks as a single event.
            if (_iterator.listWasChanged) dispatchChange();
        }

        private void dispatchChange()
        {
            EventUtil.dispatch(changeEvent, this);
            if(isEmpty) EventUtil.dispatch(emptyEvent, this);
        }

        public void forEach<K>(Action<K> action) where K : class
        {
            _isIterationPhase = true;            
            _iterator = new MutableListIterator<T>(items);

            while (_iterator.MoveNext())
            {
                T item = _iterator.Current;

                // Members that are not K are skipped; K may also be an interface type.
                if (item is K) action(item as K);
            }

            _isIterationPhase = false;

            if (_iterator.listWasChanged) dispatchChange();
        }

        /// <summary>
        /// This is the plain List enumerator, which throws if the list changes during enumeration;
        /// use forEach when callbacks may join or leave the group.
        /// </summary>
        public List<T>.Enumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
