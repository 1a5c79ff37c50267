/*
 * Describes the permissions for one document type, which is identified both by an integer id and
 * by the AcDocType string. Besides the plain select, update and delete flags, it has separate flag
 * sets for confirmed records, for owner records and for confirmation itself. It also has
 * ledger-item, overpayment and price flags, and an update period kept both as a short and as a
 * nullable date.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class FPaSetDoctypeSecurity
    {
        public int AnDocumentTypeId { get; set; }

        public string AcDocType { get; set; }

        public bool AnPermissionSelect { get; set; }

        public bool AnPermissionUpdate { get; set; }

        /// <summary>
        /// The short update period and the nullable date AdPermissionUpdatePeriod below are two
        /// separate fields.
        /// </summary>
        public short AnPermissionUpdatePeriod { get; set; }

        public bool AnPermissionDelete { get; set; }

        public bool AnPermissionConfirmation { get; set; }

        public bool AnPermissionConfirmedSelect { get; set; }

        public bool AnPermissionConfirmedDelete { get; set; }

        public bool AnPermissionConfirmedUpdate { get; set; }

        public bool AnPermissionOwnerConfirmation { get; set; }

        public bool AnPermissionOwnerConfirmedDelete { get; set; }

        public bool AnPermissionOwnerConfirmedUpdate { get; set; }

        public bool AnPermissionOwnerSelect { get; set; }

        public bool AnPermissionOwnerUpdate { get; set; }

        public bool AnPermissionOwnerDelete { get; set; }

        public bool AnPermissionLedgerItemDelete { get; set; }

        public bool AnPermissionOverPaymentAllowed { get; set; }

        public bool AnPermissionPriceUpdate { get; set; }

        public DateTime? AdPermissionUpdatePeriod { get; set; }


        /// <summary>
        /// Both navigations take AcDocType as their foreign key, so one string value links this row
        /// to a VPaSetDocType and to a TPaSetDocType at the same time.
        /// </summary>
        [ForeignKey("AcDocType")]
        public VPaSetDocType VpaSetDocType { get; set; }

        [ForeignKey("AcDocType")]
        public TPaSetDocType TpaSetDocType { get; set; }
    }
}
