/*
 * Counts members without storing them. add records the group in the item's groups list. The count
 * changes only while the item is initialized: an uninitialized member is counted later, when
 * ElementBase.initialize registers it, and is uncounted on dispose.
 */
using System;
using System.Collections.Generic;
using ActionLib.Common.Collections;
using ActionLib.Common.Utils;

namespace ActionLib.Engine.Core
{
    public class FastGroup<T> : GroupBase, IGroup<T> where T : ElementBase
    {
        int _count;

        public event Action<object> emptyEvent;
        public event Action<object> changeEvent;

        // Implementing GroupBase
        public override bool isEmpty
        {
            get { return _count == 0; }
        }

        public int count { get { return _count; } }

        public FastGroup()
        {
        }

        public void add(T item)
        {
            if (item.groups == null) item.groups = new List<GroupBase>();

            if (item.groups.Contains(this)) throw new Exception("Item is already added to this group");
            
            item.groups.Add(this);

            // Duplicates throw above, so an item is counted at most once.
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
            _count++;
            // Joining raises only changeEvent; emptyEvent comes from dispatchChange when a removal
            // brings the count to zero.
            EventUtil.dispatch(changeEvent, this);
        }

        // Implementing GroupBase
        internal override void unregisterItem(ElementBase item)
        {
            _count--;
            dispatchChange();
        }

        private void dispatchChange()
        {
            EventUtil.dispatch(changeEvent, this);
            if(isEmpty) EventUtil.dispatch(emptyEvent, this);
        }
    }
}
