using System;

namespace ActionLib.Display
{
    /// <summary>
    /// Root of the display list's frame clock. The game loop calls update once a frame; the
    /// engines run their frame work from beforeFrameEvent.
    /// </summary>
    public static class Stage
    {
        public static event Action beforeFrameEvent;

        /// <summary>
        /// Frames run so far.
        /// </summary>
        public static long tick { get; private set; }

        /// <summary>
        /// Time in milliseconds as a count of frames at 60 frames a second, rounded up.
        /// </summary>
        public static int timeToFrames(float time)
        {
            return (int) Math.Ceiling(time * 60 / 1000.0);
        }

        public static void update()
        {
            tick++;
            if (beforeFrameEvent != null) beforeFrameEvent();
        }
    }
}
