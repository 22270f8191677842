using System;

namespace ActionLib.Display
{
    /// <summary>
    /// Steps the target's frame on every ticksPerFrame-th update while active; after the last frame
    /// it stops and calls completeHandler.
    /// </summary>
    public class FrameAnimation
    {
        public Action completeHandler;
        public int ticksPerFrame = 1;

        readonly IFrameAnimable _target;
        bool _isActive;
        int _ticks;

        public FrameAnimation(IFrameAnimable target)
        {
            _target = target;
        }

        /// <summary>
        /// Setting it true plays the animation from the current frame.
        /// </summary>
        public bool isActive
        {
            get { return _isActive; }
            set
            {
                _isActive = value;
                _ticks = 0;
            }
        }

        public void update()
        {
            if (!_isActive || ++_ticks < ticksPerFrame) return;

            _ticks = 0;

            if (_target.currentFrame < _target.totalFrames - 1)
            {
                _target.currentFrame++;
                return;
            }

            _isActive = false;
            if (completeHandler != null) completeHandler();
        }
    }
}
