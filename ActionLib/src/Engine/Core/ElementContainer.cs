/*
 * Keeps children in insertion order in an intrusive doubly linked list built on each element's
 * prev and next fields. Initialization and disposal cascade through the tree: children are
 * initialized before their container, and a container is disposed before its children. A child
 * added to a live container is initialized at once; otherwise it waits for the container's own
 * initialize. Lookups walk the list and return the first match.
 */
using System;
using System.Collections.Generic;

namespace ActionLib.Engine.Core
{
    public class ElementContainer : ElementBase
    {
        ElementBase _head;
        ElementBase _tail;

        public bool hasChildren { get { return _head != null; } }
        internal ElementBase head { get { return _head; } }
        internal ElementBase tail { get { return _tail; } }


        internal override void initialize(Engine engine)
        {
            // Children go first, so by the time a subclass hook such as Entity.onInitialize runs,
            // every child is already initialized.
            for (var e = _head; e != null; e = e.next)
                e.initialize(engine);

            base.initialize(engine);
        }

        internal override void dispose()
        {
            // To ensure that all children are removed after container disposing
            base.dispose();

            // next is saved before dispose because the links are cleared right after. Child
            // dispose also nulls the child's parent, and any removeComponent it triggers returns
            // early because this container is already disposed.
            ElementBase e, next;
            for (e = _head; e != null; e = next)
            {
                next = e.next;
                e.dispose();
                e.next = e.prev = null;
            }

            _head = _tail = null;
        }

        #region Operations

        public void addComponent(ElementBase component)
        {
            assertNotDisposed();

            if (component.parent != null) throw new Exception("Component is already added to another container");
            // A disposed element is reset so the initialize below, or a later cascade, accepts it
            // again.
            if (component.isDisposed) component.resetComponentState();

            addToList(component);
            component.parent = this;

            if (initialized) component.initialize(engine);
        }

        public void addComponents(IEnumerable<ElementBase> components)
        {
            foreach (var component in components)
            {
                addComponent(component);
            }
        }

        public void removeComponent(ElementBase component)
        {
            if (disposed) return; // removing children when parent is disposed can cause exceptions

            if (component.parent != this) throw new Exception("Component is not added to this container");

            // Disposing before unlinking also tears down the child's own children and its group
            // registrations.
            if (component.initialized) component.dispose();
            component.parent = null;

            removeFromList(component);
        }

        public void removeComponents(IEnumerable<ElementBase> components)
        {
            foreach (var component in components)
            {
                removeComponent(component);
            }
        }

        public ComponentIterator<T> getIterator<T>() where T : ElementBase
        {
            return new ComponentIterator<T>(_head);
        }

        public void forEach<T>(Action<T> action) where T : ElementBase
        {
            for (var item = _head; item != null; item = item.next)
            {
                if (item is T) action(item as T);
            }
        }

        public ElementBase getComponentByName(string name)
        {
            for (var item = _head; item != null; item = item.next)
            {
                if (item.name == name) return item;
            }

            return null;
        }

        public T getComponentByType<T>() where T : ElementBase
        {
            var type = typeof(T);

            for (var item = _head; item != null; item = item.next)
            {
                // IsInstanceOfType lets subclasses of T match too; the first in insertion order
                // wins.
                if (type.IsInstanceOfType(item)) return item as T;
            }

            return null;
        }

        public ElementBase getComponentByPath(string path)
        {
            // Segments are child names, not the toString form from getPath. Example: "ship/gun"
            // finds the child named gun under the child named ship. A missing name or a
            // non-container along the way yields null.
            var pathParts = path.Split(PATH_SEPARATOR);
            ElementBase element = this;

            foreach (var pathPart in pathParts)
            {
                var container = element as ElementContainer;
                if (container == null) return null;

                element = container.getComponentByName(pathPart);
            }

            return element;
        }

        #endregion


        void addToList(ElementBase item)
        {
            item.next = null;
            item.prev = _tail;
            // Points the old tail at the item and makes the item the new tail in one chained
            // assignment.
            if (_tail != null) _tail = _tail.next = item;
            else _tail = _head = item;
        }

        void removeFromList(ElementBase item)
        {
            var prev = item.prev;
            var next = item.next;

            item.prev = item.next = null;

            if (prev != null) prev.next = next;
            if (next != null) next.prev = prev;

            if (item == _head) _head = next;
            if (item == _tail) _tail = prev;
        }
    }
}
