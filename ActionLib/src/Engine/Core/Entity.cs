/*
 * Container with lifecycle hooks: onInitialize runs after its children and the entity itself are
 * initialized, and onDispose runs before teardown while the children are still attached.
 */
namespace ActionLib.Engine.Core
{
    public class Entity : ElementContainer
    {
        public Entity()
        {

        }

        public static Entity fromComponents(params ElementBase[] components)
        {
            // Components are only attached here; they are initialized when the entity joins a live
            // container.
            var entity = new Entity();
            entity.addComponents(components);
            return entity;
        }

        internal override void initialize(Engine engine)
        {
            base.initialize(engine);
            onInitialize();
        }

        internal override void dispose()
        {
            onDispose();
            base.dispose();
        }

        protected virtual void onInitialize() { }
        protected virtual void onDispose() { }
    }
}
