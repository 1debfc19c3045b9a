/*
 * Computes how old a location fix is, in milliseconds, seconds or minutes, and picks the clock
 * according to the API level.
 */
using Android.Locations;
using Android.OS;
using Build = Android.OS.Build;
using Java.Lang;
using Log = Android.Util.Log;

namespace TordaRix.Droid
{
    public static class LocationExtensions
    {
        public static int AgeMinutes(this Location location)
        {
            return location.AgeSeconds() / 60;
        }

        public static int AgeSeconds(this Location location)
        {
            var seconds = location.AgeMillis() / 1000;
            // Truncates: 119,999 ms gives 119 s, and AgeMinutes then gives 1.
            return (int)seconds;
        }

        public static long AgeMillis(this Location location)
        {
            // From API 17 on, the age comes from the elapsed-realtime clock, which changes to the
            // wall clock do not affect. Older devices subtract the fix's UTC time from the current
            // wall-clock time.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.JellyBeanMr1)
                return location.AgeMillisAPI17();
            else
                return location.AgeMillisPreAPI17();
        }

        static long AgeMillisAPI17(this Location location)
        {
            // Dividing nanoseconds by 1,000,000 gives milliseconds.
            return (SystemClock.ElapsedRealtimeNanos() - location.ElapsedRealtimeNanos) / 1000000;
        }

        static long AgeMillisPreAPI17(this Location location)
        {
            return JavaSystem.CurrentTimeMillis() - location.Time;
        }
    }
}
