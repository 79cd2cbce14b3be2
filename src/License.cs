using System;

namespace LicenseActivationGUI
{
    /// <summary>
    /// One license of this installation, as shown on a row of the form's license grid.
    /// </summary>
    public class License
    {
        public string InstallationId { get; set; }
        public string ProductId { get; set; }
        public string ProductCode { get; set; }
        /// <summary>
        /// The account the token is bound to; null or empty for an unbound token.
        /// </summary>
        public string LicenseUser { get; set; }
        public string LicenseName { get; set; }
        public bool IsTimeLimited { get; set; }
        /// <summary>
        /// Only meaningful when IsTimeLimited is set.
        /// </summary>
        public DateTime ExpirationDate { get; set; }
        public bool IsUserLimited { get; set; }
        /// <summary>
        /// Only meaningful when IsUserLimited is set.
        /// </summary>
        public int AllowedUsers { get; set; }
    }
}
