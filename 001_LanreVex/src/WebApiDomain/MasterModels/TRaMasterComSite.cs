/*
 * Describes one site: its ids, domain, the server and database it connects to with a user and
 * password, its country and two API addresses, plus its sync datalinks.
 */
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.MasterModels
{
    public class TRaMasterComSite
    {
        public TRaMasterComSite()
        {
            // Starts as an empty set so the navigation is never null on a new object.
            TRaSyncDatalinks = new HashSet<TRaSyncDatalinks>();
        }

        public int SiteId { get; set; }
        public string SiteUid { get; set; }
        public string Identifier { get; set; }
        public string DomainName { get; set; }
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserName { get; set; }
        public string UserPassword { get; set; }
        public string Country { get; set; }
        public string WebApiUrl { get; set; }
        public string PaasApi { get; set; }

        /// <summary>
        /// Each datalink refers back to this site through its SiteId and Site.
        /// </summary>
        public ICollection<TRaSyncDatalinks> TRaSyncDatalinks { get; set; }
    }
}
