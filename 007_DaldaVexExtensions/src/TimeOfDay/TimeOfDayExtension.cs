using System;

namespace DaldaVex.Extensions.TimeOfDay
{
    public static class TimeOfDayExtension
    {
        /// <summary>
        /// Midnight at the start of the value's day.
        /// </summary>
        public static DateTime StartOfDay(this DateTime value)
        {
            return value.Date;
        }

        /// <summary>
        /// The last tick of the value's day.
        /// </summary>
        public static DateTime EndOfDay(this DateTime value)
        {
            return value.Date.AddDays(1).AddTicks(-1);
        }
    }
}
