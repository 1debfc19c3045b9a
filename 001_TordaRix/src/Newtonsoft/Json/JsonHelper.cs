/*
 * Wraps Json.NET serialization and deserialization in Task.Run, so the parsing work runs on the
 * thread pool and callers can await it. The overloads without settings forward null settings. The
 * file variant checks that the file exists through SaveAndLoadFile, loads its text and then parses
 * it.
 */
using System;
using System.Threading.Tasks;
using TordaRix;
using Newtonsoft.Json;

namespace Newtonsoft.Json
{
	public static class JsonHelper
	{
		public static Task<string> SerializeObjectAsync(object value)
		{
			return SerializeObjectAsync(value, null);
		}

		public static Task<string> SerializeObjectAsync(object value, JsonSerializerSettings settings)
		{
			return Task.Run(() => JsonConvert.SerializeObject(value, settings));
		}

		public static Task<object> DeserializeObjectAsync(string value)
		{
			return Task.Run(() => JsonConvert.DeserializeObject(value));
		}

		public static Task<T> DeserializeObjectAsync<T>(string value)
		{
			return DeserializeObjectAsync<T>(value, null);
		}

		public static Task<T> DeserializeObjectAsync<T>(string value, JsonSerializerSettings settings)
		{
			return Task.Run(() => JsonConvert.DeserializeObject<T>(value, settings));
		}

		public static Task<T> DeserializeObjectFromFileAsync<T>(string fileName)
		{
			return DeserializeObjectFromFileAsync<T>(fileName, null);
		}

		public static Task<T> DeserializeObjectFromFileAsync<T>(string fileName, JsonSerializerSettings settings)
		{
			return Task.Run(() =>
			{
				try
				{
					if (SaveAndLoadFile.FileExists(fileName))
					{
						string responseContent = SaveAndLoadFile.LoadText(fileName);
						return JsonConvert.DeserializeObject<T>(responseContent, settings);
					}
				}
				catch (Exception e)
				{
					Console.WriteLine(e);
					// Loading and parsing errors are logged and then rethrown, so the returned
					// task faults with them.
					throw e;
				}
				// A missing file is not an error: the task completes with default(T), which is
				// null for reference types.
				return default(T);
			});
		}
	}
}
