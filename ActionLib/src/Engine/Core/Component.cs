namespace ActionLib.Engine.Core
{
    /// <summary>
    /// Leaf element that can receive per-frame updates through onUpdate once it is marked
    /// updatable.
    /// </summary>
    public class Component : ElementContainer
    {
        /// <summary>
        /// При каждом вызове dispose версия у объекта увеличивается на 1.
        /// </summary>
        internal uint version;

        /// <summary>
        /// Если свойство равно false, методы onInitialize и onDispose - НЕ вызываются.
        /// </summary>
        internal bool callVirtualMethods = true;


        public Component()
        {

        }

        /// <summary>
        /// onInitialize runs after the base has set the engine and joined the groups, so the engine
        /// can be used there.
        /// </summary>
        internal override void initialize(Engine engine)
        {
            base.initialize(engine);
            if (callVirtualMethods) onInitialize();
        }

        /// <summary>
        /// onDispose runs before the base clears the engine, so the engine can still be reached
        /// there.
        /// </summary>
        internal override void dispose()
        {
            if (callVirtualMethods) onDispose();
            // Lets code that holds a version number notice that this instance was disposed and
            // perhaps reused.
            version++;
            base.dispose();
        }

        protected virtual void onInitialize() { }
        protected virtual void onDispose() { }
        internal override void update() { onUpdate(); }
        protected virtual void onUpdate() { }
    }
}
