/*
 * Links one announcement to one site, with nullable fields for when it was read and by which user
 * id.
 */
using System;

namespace LanreVex.WebApiDomain.MasterModels
{
    public partial class TRaAnnouncementWebSite
    {
        public Guid AcAnnouncementUid { get; set; }
        public int SiteId { get; set; }
        public DateTime VersionUts { get; set; }
        public DateTime? AdReadDate { get; set; }
        public int? AnReadByUserId { get; set; }

        public TRaAnnouncementWeb AcAnnouncementU { get; set; }
    }
}
