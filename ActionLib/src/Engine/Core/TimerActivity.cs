/*
 * Delay of period times tickCount, whose tick is true when the counted frames are a multiple of
 * one period's frames, e.g. at 3, 6 and 9 for a 3-frame period.
 */
using ActionLib.Display;

namespace ActionLib.Engine.Core
{
    public class TimerActivity : DelayActivity
    {
        int _framesPerTick;

        public TimerActivity(int period, int tickCount = 1)
            : base(period*tickCount)
        {
            _framesPerTick = Stage.timeToFrames(period);
        }

        public bool tick
        {
            get
            {
                update();
                return frameCounter % _framesPerTick == 0;
            }
        }
    }
}
