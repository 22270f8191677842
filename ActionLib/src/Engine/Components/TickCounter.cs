/*
 * Component that opts into per-step updates when initialized and advances the engine's tick count
 * by one on each update.
 */
using ActionLib.Engine.Core;

namespace ActionLib.Engine.Components
{
    class TickCounter : Component
    {
        public TickCounter()
        {
        }

        protected override void onInitialize()
        {
            isUpdatable = true;
        }

        internal override void update()
        {
            engine.currentTick++;
        }
    }
}
