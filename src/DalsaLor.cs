/*
 * Feature options as combinable bit flags in a 16-bit unsigned value.
 */
using System;

namespace DalsaLor
{
    [Flags]
    public enum Features : ushort
    {
        /// <summary>
        /// Zero means no flag is set; Pro | DeltaBar gives 5.
        /// </summary>
        None = 0,
        Pro = 1,
        Racelogic = 2,
        DeltaBar = 4,
        Extra3 = 8,
    }
}
