/*
 * Holds the permission flags for one document type: separate select, update and delete rights, and
 * a matching set for owners.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class DocTypeSecurityModel
    {
        public int DocumentTypeId { get; set; }
        public string DocType { get; set; }
        public bool CanSelect { get; set; }
        public bool CanUpdate { get; set; }
        /// <summary>
        /// A short rather than a bool, unlike the rights beside it.
        /// </summary>
        public short CanUpdatePeriod { get; set; }
        public bool CanDelete { get; set; }
        public bool CanOwnerSelect { get; set; }
        public bool CanOwnerUpdate { get; set; }
        public bool CanOwnerDelete { get; set; }
        /// <summary>
        /// Nullable, so it stays null until a permission update date is set.
        /// </summary>
        public DateTime? PermissionUpdateDate { get; set; }
    }
}
