/*
 * Static helpers building inclusive integer runs, as numbers or formatted text, and converting
 * angles between degrees and radians.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TordaRix
{
    public static class Utils
    {

        /// <summary>
        /// Both ends are included, so 3 to 5 gives {3,4,5}; a start above the end gives an empty
        /// array.
        /// </summary>
        public static int[] GetIntArray(int startValue, int endValue = 100)
        {
            List<int> Results = new List<int>();
            for (int i = startValue; i <= endValue; i++)
            {
                Results.Add(i);
            }
            return Results.ToArray();
        }
        public static string[] GetStringArray(int startValue, int endValue = 100, string format = "D")
        {
            List<string> Results = new List<string>();
            for (int i = startValue; i <= endValue; i++)
            {
                // Format "D2" would turn 7 into "07".
                Results.Add(i.ToString(format));
            }
            return Results.ToArray();
        }
        public static double DegreesToRadians(double degrees)
        {
            // 90 degrees gives π/2.
            return (degrees / 180) * Math.PI;
        }

        public static double RadiansToDegrees(double radians)
        {
            return (radians * 180) / Math.PI;
        }
    }
}
