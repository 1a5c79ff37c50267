/*
 * Announcement with a type, title, text, country and optional start and end dates, linked
 * one-to-many to per-site rows that carry read information.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.MasterModels
{
    public class TRaAnnouncementWeb
    {
        public TRaAnnouncementWeb()
        {
            // Starts as an empty set, so callers can add site links without a null check first.
            TRaAnnouncementWebSite = new HashSet<TRaAnnouncementWebSite>();
        }

        public Guid AcAnnouncementUid { get; set; }
        public string AcType { get; set; }
        public string AcTitle { get; set; }
        public string AcText { get; set; }
        public DateTime? AdStartDate { get; set; }
        public DateTime? AdEndDate { get; set; }
        public DateTime VersionUts { get; set; }
        public string AcCountry { get; set; }

        public ICollection<TRaAnnouncementWebSite> TRaAnnouncementWebSite { get; set; }
    }
}
