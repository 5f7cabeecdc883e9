namespace BranoTor.Models
{
    /// <summary>
    /// Row in table for external login info session
    /// </summary>
    public class ExternalLoginViewModel
    {
        /// <summary>
        /// Get session login name. Is always string
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Get session login url for redirect. Is always string
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// Get session state for test info. Is always string
        /// </summary>
        public string State { get; set; }
    }
}
