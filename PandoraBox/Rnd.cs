/*
 * Supplies one shared, time-seeded Random and a helper for ranges with inclusive bounds.
 */
using System;

namespace PandoraBox
{
    public static class Rnd
    {
        static Random _rnd;
        public static Random InnerObject
        {
            get { return _rnd; }
        }
        static Rnd()
        {
            _rnd = new Random((int)(DateTime.Now.Ticks % int.MaxValue));
        }
        /// <summary>
        /// Both bounds are inclusive: Next(1, 3) calls Random.Next(1, 4) and returns 1, 2 or 3.
        /// </summary>
        public static int Next(int min, int max)
        {
            if (min == max) return min;
            if (min > max + 1) return _rnd.Next(max + 1, min);
            return _rnd.Next(min, max + 1);
        }
    }
    

}
