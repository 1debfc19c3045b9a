/*
 * Offsets from the Unix epoch: the date is first converted to UTC, which treats Local and
 * Unspecified kinds as local time, and the difference is returned as fractional milliseconds or
 * seconds.
 */
using System;

namespace System
{
	public static class DateTimeExtensions
	{
		public static double TotalMillisecondsSince1970(this DateTime date)
		{
			return date.ToUniversalTime().Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
		}

		public static double TotalSecondsSince1970(this DateTime date)
		{
			return date.ToUniversalTime().Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
		}
	}
}
