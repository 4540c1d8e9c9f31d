// Stand-in for the maker's toolbox (Allevex_CsToolBox), which can't be had: millisecond stamps.
using System;

namespace Allevex_CsToolBox
{
    public static class Allevex_Ctb_LibTime
    {
        /// <summary>
        /// A millisecond tick that runs from 0 to Int32.MaxValue and then starts again at 0.
        /// </summary>
        public static int GetStampMs()
        {
            return Environment.TickCount & Int32.MaxValue;
        }

        /// <summary>
        /// Milliseconds since the stamp, never negative, and right across one wrap of the tick.
        /// </summary>
        public static int CalcAgeMs(int stampMs)
        {
            return unchecked(GetStampMs() - stampMs) & Int32.MaxValue;
        }
    }
}
