/*
 * Represents a failed server reply: IsOk is fixed at false, and Feature and System return null, so
 * callers reading them get nothing. The class opts in, so only Error is bound to JSON, under the
 * "reason" key. ErrorMessage starts empty unless the reply is built from an exception; then it
 * holds that exception's full ToString text.
 */
using Newtonsoft.Json;
using RENNOTIA.Client;
using System;
using System.Linq;

namespace RENNOTIA.Client
{
    /// <summary>
    /// This represents an Error response from the server
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class SGServerErrorResponse : ISGServerResponse
    {
        protected SGServerErrorResponse()
        {
            ErrorMessage = string.Empty;
        }

        public SGServerErrorResponse(string error)
        {
            Error = error;
            ErrorMessage = string.Empty;
        }

        public SGServerErrorResponse(string error, string message)
        {
            Error = error;
            ErrorMessage = message;
        }

        public SGServerErrorResponse(Exception ex)
        {
            ErrorMessage = ex.ToString();
        }

        [JsonProperty("reason")]
        public string Error { get; protected set; }
        public string ErrorMessage { get; protected set; }

        /// <summary>
        /// Always return null here
        /// </summary>
        [JsonIgnore]
        public SGKeyObjects Feature { get { return null; } } //Intentional null
        [JsonIgnore]
        public SGKeyObjects System { get { return null; } } //Intentional null

        public bool IsOk { get { return false; } }
    }
}
