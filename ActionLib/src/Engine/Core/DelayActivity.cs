/*
 * Counts frames toward a delay, but only frames in which complete (or a subclass check) is read.
 * Each poll advances the counter at most once per distinct Stage.tick, so frames with no poll are
 * not counted.
 */
using ActionLib.Display;

namespace ActionLib.Engine.Core
{
    public class DelayActivity
    {
        long _currentFrames;
        long _totalFrames;
        bool _complete;
        protected int frameCounter;

        public DelayActivity(float time)
        {
            _totalFrames = Stage.timeToFrames(time);
        }

        public bool complete
        {
            get
            {
                update();
                return _complete;
            }
        }

        protected void update()
        {
            if (!_complete && _currentFrames != Stage.tick)
            {
                frameCounter++;
                _currentFrames = Stage.tick;
                _complete = frameCounter >= _totalFrames;
            }
        }
    }
}
