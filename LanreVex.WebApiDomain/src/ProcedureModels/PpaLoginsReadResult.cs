/*
 * Holds one row keyed by AnQid, and AnUserId is its only nullable value-typed property.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApiDomain.ProcedureModels
{
    public class PpaLoginsReadResult
    {
        /// <summary>
        /// EF Core treats AnQid as the identity, so in a tracking query rows with equal AnQid yield
        /// one instance.
        /// </summary>
        [Key]
        public int AnQid { get; set; }
        public string AcFormName { get; set; }
        public string AcUserName { get; set; }
        public string AcPassword { get; set; }
        public int? AnUserId { get; set; }
        public string AcUserId { get; set; }
        public int AnInfo { get; set; }
        public string AcName { get; set; }

    }
}
