using System;

namespace Exporter
{
    public static class Util
    {
        private static readonly DateTime epoch = new DateTime(1970, 1, 1);

        /**
         * Milliseconds since 1970-01-01, read on the same clock as the given time.
         */
        public static double ToUnixEpochDoubleMillis(DateTime time)
        {
            return (time - epoch).TotalMilliseconds;
        }

        public static DateTime ToDateTime(double millis)
        {
            return epoch.AddMilliseconds(millis);
        }
    }
}
