/*
 * Describes one site: its ids, the domain it is found by, the server, database and credentials for
 * its data, its country, its API addresses and its data links.
 */
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.MasterModels
{
    public partial class TRaMasterComSite
    {
        public TRaMasterComSite()
        {
            // The data-link set starts empty so links can be added without a null check.
            TRaSyncDatalinks = new HashSet<TRaSyncDatalinks>();
        }

        public int SiteId { get; set; }
        public string SiteUid { get; set; }
        public string Identifier { get; set; }
        /// <summary>
        /// SiteManager and AnnouncementManager match this by exact equality and expect at most one
        /// site per value.
        /// </summary>
        public string DomainName { get; set; }
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserName { get; set; }
        public string UserPassword { get; set; }
        public string Country { get; set; }
        public string WebApiUrl { get; set; }
        public string PaasApi { get; set; }

        public ICollection<TRaSyncDatalinks> TRaSyncDatalinks { get; set; }
    }
}
