// Stand-in for the J# runtime's com.ms.vjsharp.util.Utilities, which no package registry serves:
// only doubleToInt, which BrightnessPlugIn calls.
using System;

namespace com.ms.vjsharp.util
{
    public class Utilities
    {
        /// <summary>
        /// Java's conversion of a double to an int: the fraction is dropped toward zero, NaN gives 0
        /// and values past int's range give int.MinValue or int.MaxValue.
        /// </summary>
        public static int doubleToInt(double value)
        {
            if (double.IsNaN(value))
                return 0;
            if (value >= int.MaxValue)
                return int.MaxValue;
            if (value <= int.MinValue)
                return int.MinValue;
            return (int)Math.Truncate(value);
        }
    }
}
