/*
 * Holds one announcement's type, title, text and country, an optional date window, and the
 * per-site link rows that refer to it.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.MasterModels
{
    public partial class TRaAnnouncementWeb
    {
        public TRaAnnouncementWeb()
        {
            // Starts with an empty set so links can be added without a null check.
            TRaAnnouncementWebSite = new HashSet<TRaAnnouncementWebSite>();
        }

        public Guid AcAnnouncementUid { get; set; }
        public string AcType { get; set; }
        public string AcTitle { get; set; }
        public string AcText { get; set; }
        /// <summary>
        /// If either window date is null, AnnouncementManager leaves the announcement out.
        /// </summary>
        public DateTime? AdStartDate { get; set; }
        public DateTime? AdEndDate { get; set; }
        public DateTime VersionUts { get; set; }
        public string AcCountry { get; set; }

        public ICollection<TRaAnnouncementWebSite> TRaAnnouncementWebSite { get; set; }
    }
}
