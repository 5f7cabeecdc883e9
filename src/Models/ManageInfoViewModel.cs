using System.Collections.Generic;

namespace BranoTor.Models
{
    /// <summary>
    /// Get info about login manage
    /// </summary>

    public class ManageInfoViewModel
    {
        /// <summary>
        /// Local login as string
        /// </summary>
        public string LocalLoginProvider { get; set; }
        /// <summary>
        /// User email as string 
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// IEnumerable user login info obejct type of UserLoginInfoViewModel
        /// </summary>
        public IEnumerable<UserLoginInfoViewModel> Logins { get; set; }
        /// <summary>
        /// IEnumerable ExternalLoginViewModel obejct type
        /// </summary>
        public IEnumerable<ExternalLoginViewModel> ExternalLoginProviders { get; set; }
    }
}
