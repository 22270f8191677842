/*
 * Holds at most one element as a live child of a container. Assigning value removes, and so
 * disposes, the previous element, then resets the new one and adds it. A disposed element is
 * dropped when read. An owner can lock the holder; after that, assignment and clear throw until
 * the same owner unlocks.
 */
using System;

namespace ActionLib.Engine.Core
{
    public class ElementHolder<T> where T : ElementBase
    {
        T _element;
        ElementContainer _entity;
        object _lockOwner;

        public ElementHolder(ElementContainer entity)
        {
            _entity = entity;
        }

        public T value
        {
            get
            {
                ensureStateIsNotDisposed();
                return _element;
            }
            set
            {
                if (isLocked) throw new Exception("State is locked by " + _lockOwner);

                ensureStateIsNotDisposed();

                // Assigning the same element again disposes it here and re-initializes it below.
                if (_element != null) _entity.removeComponent(_element);

                _element = value;

                if (_element != null)
                {
                    _element.resetComponentState();
                    _entity.addComponent(_element);
                }
            }
        }

        public bool isLocked { get { return _lockOwner != null; } }
        public object lockOwner { get { return _lockOwner; } }

        void ensureStateIsNotDisposed()
        {
            if (_element != null && _element.isDisposed) _element = null;
        }

        public void @lock(object owner)
        {
            if (isLocked) throw new Exception("State is already locked by " + _lockOwner);

            _lockOwner = owner;
        }

        public void unlock(object owner)
        {
            if (!isLocked) throw new Exception("State is not locked");
            // Owners are compared by reference, so only the object passed to lock can unlock.
            if (_lockOwner != owner) throw new Exception("State is already locked by " + _lockOwner);

            _lockOwner = null;
        }

        public bool isEmpty { get{ return value == null; } }
        public bool hasValue { get{ return value != null; } }

        public void clear()
        {
            value = null;
        }
    }
}
