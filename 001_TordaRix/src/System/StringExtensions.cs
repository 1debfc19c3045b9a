/*
 * String helpers: a SHA-256 digest of the UTF-8 bytes as hexadecimal text, and extension forms of
 * the null and whitespace checks that also work on a null reference.
 */
using System.Text;
using System.Security.Cryptography;

namespace System
{
	public static class StringExtensions
	{
		public static string SHA256(this string str)
		{
			SHA256Managed crypt = new SHA256Managed();
			StringBuilder hash = new StringBuilder();
			byte[] crypto = crypt.ComputeHash(Encoding.UTF8.GetBytes(str), 0, Encoding.UTF8.GetByteCount(str));
			foreach (byte theByte in crypto)
			{
				// "x2" writes each byte as two lowercase hex digits (10 becomes 0a), giving 64
				// characters in all.
				hash.Append(theByte.ToString("x2"));
			}

			return hash.ToString();
		}

		public static bool IsNullOrWhiteSpace(this string str)
		{
			return string.IsNullOrWhiteSpace(str);
		}

		public static bool IsNullOrEmpty(this string str)
		{
			return string.IsNullOrEmpty(str);
		}

		public static bool IsNotWhitespace(this string str)
		{
			return !string.IsNullOrWhiteSpace(str);
		}
	}
}
