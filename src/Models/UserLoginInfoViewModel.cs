namespace BranoTor.Models
{
    /// <summary>
    /// One login of a user in login manage info
    /// </summary>
    public class UserLoginInfoViewModel
    {
        /// <summary>
        /// Get login provider name. String type
        /// </summary>
        public string LoginProvider { get; set; }
        /// <summary>
        /// Get user key at login provider. String type
        /// </summary>
        public string ProviderKey { get; set; }
    }
}
