using System;

namespace TxlProtoBuf.Utilities
{
    /// <summary>The logger's time: milliseconds since 1970-01-01 UTC, shown as local time.</summary>
    public class JavaTime
    {
        public static readonly DateTime BaseDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public JavaTime(ulong milliSecondsSinceBaseDate)
        {
            MilliSecondsSinceBaseDate = milliSecondsSinceBaseDate;
        }

        public JavaTime(DateTime dateTime)
            : this((ulong)(dateTime.ToUniversalTime() - BaseDate).TotalMilliseconds)
        {
        }

        public ulong MilliSecondsSinceBaseDate { get; private set; }

        public DateTime DateTime
        {
            get { return DateTimeFrom(MilliSecondsSinceBaseDate); }
        }

        public static DateTime DateTimeFrom(ulong milliSecondsSinceBaseDate)
        {
            return BaseDate.AddMilliseconds(milliSecondsSinceBaseDate).ToLocalTime();
        }
    }

    /// <summary>
    /// A time counted from the same base date as JavaTime, so that it converts to the logger's
    /// seconds (an explicit cast to uint) and milliseconds without regard to the machine's calendar.
    /// </summary>
    public struct PortableDateTime
    {
        public const long TicksPerSecond = TimeSpan.TicksPerSecond;
        public const long TicksPerMillisecond = TimeSpan.TicksPerMillisecond;

        public PortableDateTime(DateTime dateTime)
            : this()
        {
            Ticks = (dateTime.ToUniversalTime() - JavaTime.BaseDate).Ticks;
        }

        /// <summary>Ticks since the base date.</summary>
        public long Ticks { get; private set; }

        public ulong MilliSeconds
        {
            get { return (ulong)(Ticks / TicksPerMillisecond); }
        }

        public static explicit operator uint(PortableDateTime time)
        {
            return (uint)(time.Ticks / TicksPerSecond);
        }
    }
}
