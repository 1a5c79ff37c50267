/*
 * Records one data link for a site: build and revision, database source, catalog and login, API
 * credentials, creation time and an optional sync start date.
 */
using System;

namespace LanreVex.WebApiDomain.MasterModels
{
    public partial class TRaSyncDatalinks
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
        /// Nullable, so a link can carry no enabled flag at all.
        /// </summary>
        public bool? IsEnabled { get; set; }
        public DateTime? SyncStartingDate { get; set; }
        public string ApiPassword { get; set; }
        public string ApiUsername { get; set; }

        public TRaMasterComSite Site { get; set; }
    }
}
