/*
 * Adds JSON-oriented request helpers to HttpClient. The GET, POST, PUT and PATCH wrappers send a
 * request and pass the response to one of two ParseResponse methods. These compare the status with
 * the caller's expected codes and either deserialize the body into T through JsonHelper or throw
 * HttpException with the status and raw body. Every PATCH overload is built by hand in
 * GenericPatchAsync. GetByteArrayAsync takes a cancellation token and returns null instead of
 * throwing when the response is unusable.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;

using Newtonsoft.Json;

namespace System.Net.Http
{
	public static class HttpClientExtensions
	{
		public static async Task<byte[]> GetByteArrayAsync(this HttpClient client, string uri, CancellationToken ct)
		{
			return await GetByteArrayAsync(client, new Uri(uri), ct);
		}

		public static async Task<byte[]> GetByteArrayAsync(this HttpClient client, Uri uri, CancellationToken ct)
		{
			var Reponse = await client.GetAsync(uri, ct);

			// Any status other than 200 OK, or an empty body, yields null rather than an
			// exception; cancellation still throws.
			if((Reponse.StatusCode == HttpStatusCode.OK))
			{
				// The token is checked before and after reading the body, since
				// ReadAsByteArrayAsync is called here without a token.
				ct.ThrowIfCancellationRequested();
				var BytesReceived = await Reponse.Content.ReadAsByteArrayAsync
								(); 
				ct.ThrowIfCancellationRequested();

				if (BytesReceived.IsNotEmpty())
				{
					return BytesReceived;
				}
			}

			return null;
		}

		public static async Task<HttpResponseMessage> PatchAsync(this HttpClient client, string requestUri, HttpContent iContent)
		{
			// A relative requestUri is resolved against BaseAddress; an absolute requestUri
			// replaces the base, and a null BaseAddress makes the Uri constructor throw.
			var uri = new Uri(client.BaseAddress, requestUri);
			return await GenericPatchAsync(client, uri, iContent, null);
		}

		public static async Task<HttpResponseMessage> PatchAsync(this HttpClient client, string requestUri, HttpContent iContent, CancellationToken token)
		{
			var uri = new Uri(client.BaseAddress, requestUri);
			return await GenericPatchAsync(client, uri, iContent, token);
		}

		public static async Task<HttpResponseMessage> PatchAsync(this HttpClient client, Uri requestUri, HttpContent iContent)
		{
			return await GenericPatchAsync(client, requestUri, iContent, null);
		}

		public static async Task<HttpResponseMessage> PatchAsync(this HttpClient client, Uri requestUri, HttpContent iContent, CancellationToken token)
		{
			return await GenericPatchAsync(client, requestUri, iContent, token);
		}

		/// <summary>
		/// A null token means SendAsync is called without a token at all, which keeps the "no
		/// token" overloads separate from ones given a default token.
		/// </summary>
		static async Task<HttpResponseMessage> GenericPatchAsync(this HttpClient client, Uri requestUri, HttpContent iContent, CancellationToken? token)
		{
			var method = new HttpMethod("PATCH");
			var request = new HttpRequestMessage(method, requestUri)
			{
				Content = iContent
			};

			HttpResponseMessage response = new HttpResponseMessage();
			try {
				if (token.HasValue)
				{
					response = await client.SendAsync(request, token.Value);
				}
				else {
					response = await client.SendAsync(request);
				}
			} catch (TaskCanceledException e)
			{
				// HttpClient reports cancellations and timeouts as TaskCanceledException; they are
				// logged here and rethrown unchanged.
				Debug.WriteLine("ERROR: " + e);
				throw;
			}
				
			return response;
		}

		public static Task<T> GetRequestAsync<T>(this HttpClient client, string request, bool throws)
		{
			return GetRequestAsync<T>(client, request, throws, null);
		}

		public static async Task<T> GetRequestAsync<T>(this HttpClient client, string request, bool throws, System.Collections.Generic.List<JsonConverter> converters)
		{
			var response = await client.GetAsync(request);
			// GET treats only 200 OK as success.
			return await ParseResponse<T>(response, throws, converters, HttpStatusCode.OK);
		}

		/// <summary>
		/// With no expected codes given, every status counts as unexpected, so the call throws when
		/// throws is set and returns default(T) otherwise.
		/// </summary>
		public static Task<T> PostRequestAsync<T>(this HttpClient client, string request, HttpContent content, bool throws, params HttpStatusCode[] expectedStatusCodes)
		{
			return PostRequestAsync<T>(client, request, content, throws, null, expectedStatusCodes);
		}

		public static async Task<T> PostRequestAsync<T>(this HttpClient client, string request, HttpContent content, bool throws, System.Collections.Generic.List<JsonConverter> converters, params HttpStatusCode[] expectedStatusCodes)
		{
			var response = await client.PostAsync(request, content);
			return await ParseResponse<T>(response, throws, converters, expectedStatusCodes);
		}

		public static async Task PostRequestAsync(this HttpClient client, string request, HttpContent content, params HttpStatusCode[] expectedStatusCodes)
		{
			var response = await client.PostAsync(request, content);
			await ParseResponse(response, expectedStatusCodes);
		}

		public static Task<T> PutRequestAsync<T>(this HttpClient client, string request, HttpContent content, bool throws, params HttpStatusCode[] expectedStatusCodes)
		{
			return PutRequestAsync<T>(client, request, content, throws, null, expectedStatusCodes);
		}

		public static async Task<T> PutRequestAsync<T>(this HttpClient client, string request, HttpContent content, bool throws, System.Collections.Generic.List<JsonConverter> converters, params HttpStatusCode[] expectedStatusCodes)
		{
			var response = await client.PutAsync(request, content);
			return await ParseResponse<T>(response, throws, converters, expectedStatusCodes);
		}

		public static async Task PutRequestAsync(this HttpClient client, string request, HttpContent content, params HttpStatusCode[] expectedStatusCodes)
		{
			var response = await client.PutAsync(request, content);
			await ParseResponse(response, expectedStatusCodes);
		}

		public static Task<T> PatchRequestAsync<T>(this HttpClient client, string request, HttpContent content, bool throws, params HttpStatusCode[] expectedStatusCodes)
		{
			return PatchRequestAsync<T>(client, request, content, throws, null, expectedStatusCodes);
		}

		public static async Task<T> PatchRequestAsync<T>(this HttpClient client, string request, HttpContent content, bool throws, System.Collections.Generic.List<JsonConverter> converters, params HttpStatusCode[] expectedStatusCodes)
		{
			// Goes through the string PatchAsync overload, so request is combined with the
			// client's BaseAddress there.
			var response = await PatchAsync(client, request, content);
			return await ParseResponse<T>(response, throws, converters, expectedStatusCodes);
		}

		public static async Task PatchRequestAsync(this HttpClient client, string request, HttpContent content, params HttpStatusCode[] expectedStatusCodes)
		{
			var response = await PatchAsync(client, request, content);
			await ParseResponse(response, expectedStatusCodes);
		}

		/// <summary>
		/// The body is read as a string first so it can be logged and attached to an exception.
		/// Deserialization runs only for an expected status; if it fails, the error is logged and
		/// swallowed, and the result stays default(T).
		/// </summary>
		static async Task<T> ParseResponse<T>(HttpResponseMessage response, bool throws, System.Collections.Generic.List<JsonConverter> converters, params HttpStatusCode[] expectedStatusCodes)
		{
			var result = default(T);
			var responseContent = await response.Content.ReadAsStringAsync();
			Console.WriteLine(responseContent);
			if (expectedStatusCodes.Contains(response.StatusCode))
			{
				var setting = new JsonSerializerSettings();
				// Converters replace the default converter list only when non-empty; a null list
				// is accepted because IsNotEmpty checks for null.
				if (converters.IsNotEmpty())
					setting.Converters = converters;
				
				try {
					result = await JsonHelper.DeserializeObjectAsync<T>(responseContent, setting);
				} catch (Exception e) 
				{
					Console.WriteLine(e);
				}
			}
			
			// With throws set, an unexpected status or a null result both raise HttpException. For
			// example, an expected 201 with the body "null" deserializes to null and so throws.
			// For a value type T, result is never null, so only the status counts. Without throws,
			// the caller gets default(T) and must check it.
			if (throws && (!expectedStatusCodes.Contains(response.StatusCode) || result == null))
			{
				throw new HttpException(response.StatusCode, responseContent);
			}
			return result;
		}

		/// <summary>
		/// Variant without a result: the body is ignored on success and read only to build the
		/// exception.
		/// </summary>
		static async Task ParseResponse(HttpResponseMessage response, params HttpStatusCode[] expectedStatusCodes)
		{
			if (!expectedStatusCodes.Contains(response.StatusCode))
			{
				var responseContent = await response.Content.ReadAsStringAsync();
				throw new HttpException(response.StatusCode, responseContent);
			}
		}
	}
}
