using System;

namespace ActionLib.Common.Utils
{
    public static class EventUtil
    {
        /// <summary>
        /// Calls the handler with arg; a handler with no subscribers is null and is skipped.
        /// </summary>
        public static void dispatch<T>(Action<T> handler, T arg)
        {
            if (handler != null) handler(arg);
        }
    }
}
