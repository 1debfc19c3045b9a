/*
 * Exception for HTTP responses with an unexpected status. Each constructor sets ResponseMessage,
 * whose setter also tries to parse the body as JSON into ResponseObject. A JSON object is stored
 * as is, a non-empty JSON array is wrapped under an internal key, and anything else leaves
 * ResponseObject null. DetailMessage then pulls one readable message out of either shape.
 */
using System;
using System.Net;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace System.Net.Http
{
    public class HttpException : Exception
    {
        /// <summary>
        /// Key under which a top-level JSON array body is stored, so both body shapes can be read
        /// from one JObject.
        /// </summary>
        private static readonly string DetailsKey = "__details__";

        public HttpStatusCode StatusCode { get; private set; }

        private string _responseMessage = null;
        public string ResponseMessage
        {
            get
            {
                return _responseMessage;
            }
            private set
            {
                _responseMessage = value;

                // Bodies that are not a JSON object make this parse throw. The failure is caught
                // so that building the exception never fails; the array parse is tried next.
                try {
                    ResponseObject = JsonConvert.DeserializeObject<JObject>(_responseMessage);

                } catch {

                    try {
                        var jObjectsArray = JsonConvert.DeserializeObject<JArray>(_responseMessage);

                        // An empty array leaves ResponseObject null; a body ["Not found"] becomes
                        // an object holding that array under DetailsKey.
                        if (jObjectsArray.Count > 0)
                        {
                            ResponseObject = new JObject() {
                                { DetailsKey, jObjectsArray }
                            };
                        }

                    } catch(Exception e)
                    {
                        Console.WriteLine(e.Message);
                    }
                }
            }
        }

        public JObject ResponseObject { get; private set; }

        public string DetailMessage
        {
            get
            {
                string details = null;
                if (ResponseObject != null)
                {
                    // A "detail" field takes priority; ValueOrDefault covers that field being
                    // absent or JSON null.
                    details = ResponseObject["detail"].ValueOrDefault<string>();
                    if (string.IsNullOrEmpty(details))
                    {
                        // Otherwise the first element of a wrapped array body is used, so ["Not
                        // found"] gives "Not found"; a missing or empty array gives null.
                        var jarray = ResponseObject[DetailsKey].ValueOrDefault<JArray>();
                        if (!jarray.IsNullOrEmpty())
                            details = jarray[0].ValueOrDefault<string>();
                        else
                            details = null;
                    }
                }

                return details;
            }
        }


        /// <summary>
        /// Each constructor routes the body through the ResponseMessage setter, so ResponseObject
        /// and DetailMessage are ready before the exception is thrown.
        /// </summary>
        public HttpException(HttpStatusCode statusCode, string responseMessage)
        {
            StatusCode = statusCode;
            ResponseMessage = responseMessage;
        }

        public HttpException(HttpStatusCode statusCode, string responseMessage, string message)
            : base(message)
        {
            StatusCode = statusCode;
            ResponseMessage = responseMessage;
        }

        public HttpException(HttpStatusCode statusCode, string responseMessage, string message, Exception inner)
            : base(message, inner)
        {
            StatusCode = statusCode;
            ResponseMessage = responseMessage;
        }

        public override string ToString()
        {
            return string.Format("[HttpException: StatusCode={0}, ResponseMessage={1}\nBase Exception : {2}]", StatusCode, ResponseMessage, base.ToString());
        }
    }
}
