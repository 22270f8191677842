/*
 * Base for elements in the engine tree: it holds identity, the parent link and pointers for two
 * intrusive lists, one owned by the parent container and one by the ProcessManager. initialize
 * attaches the engine, registers the element with its groups and, if updatable, queues it for
 * updates. dispose undoes the group registrations and clears engine and parent. The initialized
 * and disposed flags enforce this order, and resetComponentState clears both so the element can be
 * initialized again.
 */
using System;
using System.Collections.Generic;
using ActionLib.Common.Errors;

namespace ActionLib.Engine.Core
{
    public class ElementBase
    {
        public const char PATH_SEPARATOR = '/';

        public uint id;
        public string name;
        public Engine engine;
        public ElementContainer parent;

        internal bool initialized;
        internal bool disposed;

        // Co-linked list: parent + processManager
        internal ElementBase prev, next;    // parent-list pointers
        internal ElementBase prev2, next2;  // processManager-list pointers
        internal List<GroupBase> groups = new List<GroupBase>(8);

        internal bool skipUpdate;

        private bool _isUpdatable;
        public readonly Action removeSelf;


        public ElementBase()
        {
            // Reads parent only when invoked, so it targets whichever container holds the element
            // at that moment.
            removeSelf = () => parent.removeComponent(this);

            // Ids are counted per exact runtime type, so elements of two different types can share
            // an id.
            id = IdManager.getNextId(GetType());
        }


        /// <summary>
        /// Shows if object has onUpdate method.
        /// Updatable objects are placed into ProcessManager and passes an update stage every tick.
        /// </summary>
        public bool isUpdatable
        {
            get { return _isUpdatable; }
            set
            {
                if (_isUpdatable == value) return;
                _isUpdatable = value;
                // Before initialization the flag is only stored, and initialize subscribes later.
                // Setting it to false does not unsubscribe here; ProcessManager drops
                // non-updatable elements on its next step.
                if (initialized) updateProcessSubscription();
            }
        }

        public bool isInitialized { get { return initialized; } }
        public bool isDisposed { get { return disposed; } }


        // Engine methods

        internal virtual void initialize(Engine engine)
        {
            if (initialized) throw new AlreadyInitializedError("Object is already initialized");

            this.engine = engine;
            initialized = true;

            // Memberships recorded by a group's add before initialization become real
            // registrations here.
            if (groups != null) addToGroups();
            if (_isUpdatable) updateProcessSubscription();
        }

        internal virtual void dispose()
        {
            if (!initialized) throw new NotInitializedError("Object is not initialized");
            if (disposed) throw new AlreadyDisposedError("Object is already disposed");

            if (groups != null)
            {
                // Engine.stop disposes the engine first, and a container marks itself disposed
                // before its children, so every descendant takes this branch and skips per-group
                // unregistering.
                if (engine.disposed)
                {
                    // If engine was disposed - no reason to do subscription removal operations
                    groups.Clear();
                }
                else
                {
                    removeFromGroups();
                }
            }

            engine = null;
            parent = null;

            disposed = true;
            initialized = false;
        }

        private void addToGroups()
        {
            foreach (var group in groups)
            {
                group.registerItem(this);
            }
        }

        private void removeFromGroups()
        {
            while (groups.Count > 0)
            {
                // Pops from the end so the index stays valid as the list shrinks.
                var index = groups.Count - 1;
                var group = groups[index];
                groups.RemoveAt(index);
                group.unregisterItem(this);
            }
        }


        // Helper

        public string getPath()
        {
            assertInitialized();

            // Example: a Component with id 3 named "gun" under an Entity with id 0 gives
            // "Entity[0]/Component[3|gun]"; the engine itself is never included.
            var path = toString();

            var container = parent;
            while (container != engine && container != null)
            {
                path = container.toString() + PATH_SEPARATOR + path;
                container = container.parent;
            }

            return path;
        }

        /// <summary>
        /// Resets initialization flags, which allows to reinitialize after disposing
        /// </summary>
        public void resetComponentState()
        {
            // Used by addComponent and ElementHolder before re-adding a disposed element; parent
            // and groups are not touched.
            initialized = false;
            disposed = false;
        }

        public bool isInGroup(GroupBase group)
        {
            return groups != null && groups.Contains(group);
        }


        // private

        private void updateProcessSubscription()
        {
            // ProcessManager ignores an element already in its list, so repeated calls never add
            // it twice.
            if (_isUpdatable && engine != null)
                engine.processManager.addElement(this);
        }


        // Virtual

        internal virtual void update() { }


        // Assert

        internal void assertInitialized()
        {
            if (!initialized) throw new NotInitializedError("Object is not initialized");
        }

        internal void assertNotDisposed()
        {
            if (disposed) throw new AlreadyDisposedError("Object is already disposed");
        }

        internal void assertIsReady()
        {
            if (!initialized) throw new NotInitializedError("Object is not initialized");
            if (disposed) throw new AlreadyDisposedError("Object is already disposed");
        }

        // Dev

        public string toString()
        {
            // Produces TypeName[id] or TypeName[id|name], the segments that getPath joins with
            // '/'.
            return string.Format("{0}[{1}{2}]", GetType().Name, id, name!=null ? '|'+name : string.Empty);
        }
    }
}
