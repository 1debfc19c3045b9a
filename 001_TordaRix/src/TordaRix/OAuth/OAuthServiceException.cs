using System;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;

namespace TordaRix.OAuth
{
    /// <summary>
    /// Exception to throw when <see cref="OAuthService"/> encounter failure in request processing.
    /// </summary>
    public class OAuthServiceException : HttpException
    {
        /// <summary>
        /// Types of Reasons, usefull for the error handling.
        /// </summary>
        public enum ReasonType
        {
            Unhandled,
            NoAccountStored,
            WrongRequest,
            Parsing,
            ExternalProvider
        }

        /// <summary>
        /// Gets the error message of the response.
        /// </summary>
        /// <value>The error message.</value>
        public string ErrorMessage => ResponseObject["error"].ValueOrDefault<string>();

        /// <summary>
        /// Gets the error description message of the response.
        /// </summary>
        /// <value>The error description message.</value>
        public string ErrorDescriptionMessage => ResponseObject["error_description"].ValueOrDefault<string>();

        /// <summary>
        /// Gets or sets the reason of the exception.
        /// </summary>
        /// <value>The reason.</value>
        public ReasonType Reason { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="OAuthServiceException"/> class.
        /// </summary>
        /// <param name="reason">Reason of the exception.</param>
        /// <param name="statusCode">HTTP response status code.</param>
        /// <param name="responseMessage">HTTP response message.</param>
        public OAuthServiceException(ReasonType reason, HttpStatusCode statusCode, string responseMessage)
            : base(statusCode, responseMessage)
        {
            Initialize(reason);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OAuthServiceException"/> class.
        /// </summary>
        /// <param name="reason">Reason of the exception.</param>
        /// <param name="statusCode">HTTP response status code.</param>
        /// <param name="responseMessage">HTTP response message.</param>
        /// <param name="message">A custom message describing the exception.</param>
        public OAuthServiceException(ReasonType reason, HttpStatusCode statusCode, string responseMessage, string message)
           : base(statusCode, responseMessage, message)
        {
            Initialize(reason);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OAuthServiceException"/> class.
        /// </summary>
        /// <param name="reason">Reason of the exception.</param>
        /// <param name="statusCode">HTTP response status code.</param>
        /// <param name="responseMessage">HTTP response message.</param>
        /// <param name="message">A custom message describing the exception.</param>
        /// <param name="innerException">
        /// The exception that is the reason for the current exception.
        /// If the <see cref="innerException"/> parameter is a non-null reference,
        /// the current exception is raised via a catch block that previously caught
        /// <see cref="innerException"/>.
        /// </param>
        public OAuthServiceException(ReasonType reason, HttpStatusCode statusCode, string responseMessage, string message,
            Exception innerException)
            : base(statusCode, responseMessage, message, innerException)
        {
            Initialize(reason);
        }

        /// <summary>
        /// Initialize the Exception.
        /// </summary>
        /// <param name="reason">Reason.</param>
        private void Initialize(ReasonType reason)
        {
            Reason = reason;
        }
    }
}
