using System.Linq;

namespace BranoTor.Models
{
    /// <summary>
    /// Access token data structure object returned from token api call
    /// </summary>
    public class TokenData
    {
        /// <summary>
        /// Get user authentication token. Is always string
        /// </summary>
        [Newtonsoft.Json.JsonProperty("access_token")]
        public string access_token { get; set; }

        /// <summary>
        /// Get user token type. Is always string
        /// </summary>
        [Newtonsoft.Json.JsonProperty("token_type")]
        public string TokenType { get; set; }

        /// <summary>
        /// Get user token expire. Is always int
        /// </summary>
        [Newtonsoft.Json.JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        /// <summary>
        /// Get username. Is always string
        /// </summary>
        [Newtonsoft.Json.JsonProperty("userName")]
        public string Username { get; set; }

        /// <summary>
        /// Get will be Issued at. Is always string
        /// </summary>
        [Newtonsoft.Json.JsonProperty(".issued")]
        public string IssuedAt { get; set; }

        /// <summary>
        /// Get will be expires at.. Is always string
        /// </summary>
        [Newtonsoft.Json.JsonProperty(".expires")]
        public string ExpiresAt { get; set; }
    }
}
