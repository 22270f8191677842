using System;

namespace ActionLib.Common.Utils
{
    public static class MathUtil
    {
        public static double distance(double x1, double y1, double x2, double y2)
        {
            var dx = x2 - x1;
            var dy = y2 - y1;

            return Math.Sqrt(dx*dx + dy*dy);
        }

        /// <summary>
        /// Clamps value into [min, max]; when max is below min (an empty range) the result is min.
        /// </summary>
        public static int claimInt(int value, int min, int max)
        {
            return Math.Max(min, Math.Min(value, max));
        }
    }
}
