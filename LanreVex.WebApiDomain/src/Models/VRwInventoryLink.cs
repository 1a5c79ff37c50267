using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// Docs linked to inventory.
    /// </summary>
    public class VRwInventoryLink
    {
        /// <summary>
        /// Full key (document type, number and year).
        /// </summary>
        public string AcKey { get; set; }
        /// <summary>
        /// Document type.
        /// </summary>
        public string AcDocType { get; set; }
        /// <summary>
        /// I (code) of receiver.
        /// </summary>
        public string AcReceiver { get; set; }
        /// <summary>
        /// Date of document.
        /// </summary>
        public DateTime? AdDate { get; set; }
        /// <summary>
        /// Inserted date-time.
        /// </summary>
        public DateTime? AdTimeIns { get; set; }
        /// <summary>
        /// Статус на документ.
        /// </summary>
        public string AcVerifyStatus { get; set; }
        /// <summary>
        /// Name of the adressee.
        /// </summary>
        public string AcName { get; set; }
        /// <summary>
        /// Plain strings. Unlike AcKey, this class declares no navigation through them, so no
        /// related row is loaded by either.
        /// </summary>
        public string AcKeyV { get; set; }
        /// <summary>
        /// Independent of AcKeyV and AcKey. Nothing here requires the three keys to agree.
        /// </summary>
        public string AcKeyM { get; set; }
        /// <summary>
        /// VHeMoveInventory Navigation.
        /// </summary>
        [ForeignKey("AcKey")]
        public VHeMoveInventory AcKeyNavigation { get; set; }
        /// <summary>
        /// TPaSetDocType Navigation.
        /// </summary>
        [ForeignKey("AcDocType")]
        public TPaSetDocType AcDocTypeNavigation { get; set; }
        /// <summary>
        /// TPaSetDocTypeStat Navigation.
        /// </summary>
        [ForeignKey("AcDocType, AcVerifyStatus")]
        public TPaSetDocTypeStat AcVerifyStatusNavigation { get; set; }
    }
}
