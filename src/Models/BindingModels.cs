using Newtonsoft.Json;

namespace BranoTor.Models
{

    /// <summary>
    /// Binding model for password change portal
    /// </summary>
    public class ChangePasswordBindingModel
    {
        /// <summary>
        /// Actual password used. String type
        /// </summary>
        public string OldPassword { get; set; }
        /// <summary>
        /// New password used. String type
        /// </summary>
        public string NewPassword { get; set; }
        /// <summary>
        /// Confirm new password used. String type
        /// </summary>
        public string ConfirmPassword { get; set; }
    }

    /// <summary>
    /// Registering binding model
    /// </summary>
    public class RegisterBindingModel
    {
        /// <summary>
        /// Email adress and username used. String type
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// Password. String type
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// Confirm password. String type
        /// </summary>
        public string ConfirmPassword { get; set; }
    }

    /// <summary>
    /// External register binding model
    /// </summary>
    public class RegisterExternalBindingModel
    {
        /// <summary>
        /// Email adress and username used. String type
        /// </summary>
        public string Email { get; set; }
    }

    /// <summary>
    /// Set password in changing portal binding model
    /// </summary>
    public class SetPasswordBindingModel
    {
        /// <summary>
        /// New password. String type
        /// </summary>
        public string NewPassword { get; set; }
        /// <summary>
        /// Confirm new password. String type
        /// </summary>
        public string ConfirmPassword { get; set; }
    }
}
