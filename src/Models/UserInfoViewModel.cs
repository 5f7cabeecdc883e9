using System.Security.Claims;

namespace BranoTor.Models
{
    /// <summary>
    /// Used for get upload user info before login
    /// </summary>
    public class UserInfoViewModel
    {
        /// <summary>
        /// Get user email string type
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Get user logged info
        /// </summary>
        public bool HasRegistered { get; set; }

        /// <summary>
        /// Get user provider type string
        /// </summary>
        public string LoginProvider { get; set; }
    }
}
