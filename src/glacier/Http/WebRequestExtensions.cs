using System;
using System.Net;

namespace glacier.Http
{
    /// <summary>
    /// Returns the server's reply for HTTP error statuses instead of throwing, so callers must
    /// check StatusCode.
    /// </summary>
    public static class WebRequestExtensions
    {
        /// <summary>
        /// Retrieves response for completed asynchronous request, avoiding WebException in case of protocol level errors.
        /// </summary>
        public static WebResponse BetterEndGetResponse(this WebRequest request, IAsyncResult asyncResult)
        {
            try
            {
                return request.EndGetResponse(asyncResult);
            }
            catch (WebException e)
            {
                // Failures with no reply, such as DNS or connection errors, are rethrown.
                if (e.Response != null)
                {
                    return e.Response;
                }
                else
                {
                    // A bare throw keeps the original stack trace.
                    throw;
                }
            }
        }

        /// <summary>
        /// Retrieves response for completed request, avoiding WebException in case of protocol level errors.
        /// </summary>
        public static WebResponse BetterGetResponse(this WebRequest request)
        {
            try
            {
                return request.GetResponse();
            }
            catch (WebException e)
            {
                if (e.Response != null)
                {
                    return e.Response;
                }
                else
                {
                    throw;
                }
            }
        }
    }
}
