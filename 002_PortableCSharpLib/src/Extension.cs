using System;

namespace PortableCSharpLib
{
    /// <summary>
    /// Unix time in seconds. The DateTime's Kind is not converted: the caller passes a UTC time.
    /// </summary>
    public static class Extension
    {
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static long GetUnixTimeFromUTC(this DateTime time)
        {
            return (long)(time - UnixEpoch).TotalSeconds;
        }

        public static DateTime GetUTCFromUnixTime(this long time)
        {
            return UnixEpoch.AddSeconds(time);
        }
    }
}
