using System;

namespace ActionLib.Common.Utils
{
    public static class RandomUtil
    {
        static readonly Random _random = new Random();

        /// <summary>
        /// Both ends are inclusive: randomInt(0, 2) gives 0, 1 or 2.
        /// </summary>
        public static int randomInt(int min, int max)
        {
            return _random.Next(min, max + 1);
        }
    }
}
