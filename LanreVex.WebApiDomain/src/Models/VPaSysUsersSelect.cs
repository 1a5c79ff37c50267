using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// User select view.
    /// </summary>
    public class VPaSysUsersSelect
    {
        /// <summary>
        /// Identification of the user with the permission to connect to the system.
        /// </summary>
        public string AcUserId { get; set; }
        /// <summary>
        /// Worker who is authorized to use Pantheon.
        /// </summary>
        public string AcWorker { get; set; }
        /// <summary>
        /// Department of worker.
        /// </summary>
        public string AcDept { get; set; }
        /// <summary>
        /// Surname of worker.
        /// </summary>
        public string AcSurname { get; set; }
        /// <summary>
        /// Name of worker.
        /// </summary>
        public string AcName { get; set; }
        /// <summary>
        /// Telephone number of worker.
        /// </summary>
        public string AcPhone { get; set; }
        /// <summary>
        /// User subject code.
        /// </summary>
        public string AcSubjectWorker { get; set; }
        /// <summary>
        /// Foreign key for AnUser through the ForeignKey attribute below. Because it is a
        /// non-nullable int, the relationship is required in the model.
        /// </summary>
        public int AnUserId { get; set; }
        /// <summary>
        /// User.
        /// </summary>
        [ForeignKey("AnUserId")]
        public TPaUser AnUser { get; set; }
        /// <summary>
        /// Male or female.
        /// </summary>
        public string AcSex { get; set; }
        /// <summary>
        /// Whether the user is active.
        /// </summary>
        public string AcActive { get; set; }
        /// <summary>
        /// Numeric key of this row. It is not the key of AnUser, which is AnUserId.
        /// </summary>
        public int AnQId { get; set; }
        /// <summary>
        /// THeSetSubjContact navigation.
        /// </summary>
        public THeSetSubjContact THeSetSubjContactNavigation { get; set; }
        /// <summary>
        /// List of TPaGranules.
        /// </summary>
        public List<TPaGranules> Granules { get; set; }
    }
}
