/*
 * Holds every permission flag for one document type: plain, confirmed-document and owner-level
 * select, update, delete and confirmation rights, plus rights on ledger-item delete, overpayment
 * and price update.
 */
using System;
using System.ComponentModel.DataAnnotations;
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
        /// The update period appears twice, once as this short number and once as the optional date
        /// below.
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
        /// Both navigations name AcDocType as their foreign key, so one string links this row to a
        /// VPaSetDocType row and to a TPaSetDocType row.
        /// </summary>
        [ForeignKey("AcDocType")]
        public VPaSetDocType VpaSetDocType { get; set; }

        [ForeignKey("AcDocType")]
        public TPaSetDocType TpaSetDocType { get; set; }
    }
}
