using Newtonsoft.Json;
using System;

namespace RENNOTIA.Client
{
    /// <summary>
    /// This represents a server response with all the return data
    /// </summary>
    public class SGServerResponse : ISGServerResponse
    {
        public SGServerResponse()
        { }

        /// <summary>
        /// Status of the request (ok or reason)
        /// </summary>
        [JsonProperty(PropertyName = "status", Order = int.MinValue)]
        private string Status { get; set; }

        /// <summary>
        /// Reason of the request if the status was not "ok"
        /// </summary>
        [JsonProperty(PropertyName = "reason")]
        public string ErrorReason { get; set; }

        /// <summary>
        /// List of features returned by the server
        /// </summary>
        [JsonProperty("features")]
        public SGKeyObjects Feature { get; set; }

        /// <summary>
        /// Dicitionary of informations about user
        /// </summary>
        [JsonProperty("system")]
        public SGKeyObjects System { get; set; }

        /// <summary>
        /// Is the respons ok or not
        /// </summary>
        public bool IsOk { get { return Status.Equals("ok", StringComparison.OrdinalIgnoreCase); } }
    }
}
