/*
 * Contract that lets ElementBase register and unregister itself with any group during initialize
 * and dispose.
 */
namespace ActionLib.Engine.Core
{
    public abstract class GroupBase
    {
        public abstract bool isEmpty { get; }
        internal abstract void registerItem(ElementBase item);
        internal abstract void unregisterItem(ElementBase item);

        public bool hasItems { get { return !isEmpty; } }
    }
}
