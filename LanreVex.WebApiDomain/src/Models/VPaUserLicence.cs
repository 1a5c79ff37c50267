using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// Licence of user.
    /// </summary>
    public class VPaUserLicence
    {
        /// <summary>
        /// Identification of the user with the permission to connect to the system.
        /// </summary>
        public string AcUserId { get; set; }
        /// <summary>
        /// Numeric user id held beside the text AcUserId. This class declares no navigation through
        /// it.
        /// </summary>
        public int AnUserId { get; set; }
        /// <summary>
        /// Licence of user.
        /// </summary>
        public string AcLicence { get; set; }
        public string AcDivision { get; set; }
        public string AcCodeName { get; set; }
    }
}
