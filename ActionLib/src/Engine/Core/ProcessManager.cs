using System;
using ActionLib.Display;

namespace ActionLib.Engine.Core
{
    /// <summary>
    /// Intrusive list of updatable elements that runs once per stage frame while started.
    /// </summary>
    class ProcessManager
    {
        ElementBase _head, _tail;
        bool _isProcessPhase;
        bool _disposed;
        Action _processAction;

        
        public ProcessManager()
        {
            _processAction = doStep;
        }

        internal void start()
        {
            Stage.beforeFrameEvent += _processAction;
        }

        internal void stop()
        {
            Stage.beforeFrameEvent -= _processAction;
        }

        public void dispose()
        {            
            stop();
            _disposed = true;

            // Poly chance that processManager is in process phase. In this case - 
            // dispose operation will be passed to it's doStep method, which will do a cleanup
            if (!_isProcessPhase) removeAllElements();
        }

        void removeAllElements()
        {
            while (_head != null)
            {
                removeFromList(_head);
            }
        }

        internal void addElement(ElementBase element)
        {
            // Elements added during a step are skipped until the next step; an element already in
            // the list is only marked.
            element.skipUpdate = _isProcessPhase;

            // An element that is alone in the list has no links, so it is also compared with head.
            bool isAlreadyAdded = element == _head || element.next2 != null || element.prev2 != null;
                
            if (!isAlreadyAdded)
            {
                addToList(element);
            }
        }

        internal void doStep()
        {
            _isProcessPhase = true;

            var item = _head;
            while (item != null && !_disposed)
            {
                // if disposed or marked as not updatable - skip
                if ( item.disposed || !item.isUpdatable )
                {
                    // next is read before removal because removal clears the links.
                    var next = item.next2;
                    removeFromList(item);
                    item = next;
                    continue;
                }

                // if skippable - set state to default and go to the next
                if ( item.skipUpdate )
                {
                    item.skipUpdate = false;
                    item = item.next2;
                    continue;
                }
                
                // if all preconditions ok - update
                item.update();
                item = item.next2;
            }

            // cleanup if dispose method was called by one of the running processes
            if (_disposed) removeAllElements();

            _isProcessPhase = false;
        }

        void addToList(ElementBase item)
        {
            item.next2 = null;
            item.prev2 = _tail;
            if (_tail != null) _tail = _tail.next2 = item;
            else _tail = _head = item;
        }

        void removeFromList(ElementBase item)
        {
            var prev = item.prev2;
            var next = item.next2;
            
            item.prev2 = item.next2 = null;

            if (prev != null) prev.next2 = next;
            if (next != null) next.prev2 = prev;

            if (item == _head) _head = next;
            if (item == _tail) _tail = prev;
        }
    }
}
