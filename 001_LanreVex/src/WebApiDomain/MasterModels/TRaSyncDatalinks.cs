/*
 * Per-site sync link holding a build and revision, database connection parts, API credentials, a
 * creation time, an optional enabled flag and an optional sync start date.
 */
using System;

namespace LanreVex.WebApiDomain.MasterModels
{
    public class TRaSyncDatalinks
    {
        public int Id { get; set; }
        public int SiteId { get; set; }
        public int Build { get; set; }
        public int Revision { get; set; }
        public string DataSource { get; set; }
        public string InitialCatalog { get; set; }
        public string DbUserId { get; set; }
        public string DbPassword { get; set; }
        public DateTime Created { get; set; }
        /// <summary>
        /// Nullable, so a link can have no enabled value at all; callers must choose how null
        /// counts.
        /// </summary>
        public bool? IsEnabled { get; set; }
        public DateTime? SyncStartingDate { get; set; }
        public string ApiPassword { get; set; }
        public string ApiUsername { get; set; }

        /// <summary>
        /// The owning site, the one whose SiteId matches this row's SiteId.
        /// </summary>
        public TRaMasterComSite Site { get; set; }
    }
}
