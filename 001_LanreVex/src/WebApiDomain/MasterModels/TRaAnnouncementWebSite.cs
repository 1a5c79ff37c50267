/*
 * Joins one announcement to one site by the announcement Guid and the site id, with a version
 * timestamp and a nullable read date and reader.
 */
using System;

namespace LanreVex.WebApiDomain.MasterModels
{
    public class TRaAnnouncementWebSite
    {
        public Guid AcAnnouncementUid { get; set; }
        public int SiteId { get; set; }
        public DateTime VersionUts { get; set; }
        public DateTime? AdReadDate { get; set; }
        public int? AnReadByUserId { get; set; }

        /// <summary>
        /// Parent announcement whose Guid should equal AcAnnouncementUid.
        /// </summary>
        public TRaAnnouncementWeb AcAnnouncementU { get; set; }
    }
}
