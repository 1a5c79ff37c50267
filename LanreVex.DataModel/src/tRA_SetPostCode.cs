/*
 * Describes one postal code entry of a country for a site, with a Guid identifier, audit fields
 * and references to its tRA_ComSite and tRA_SetCountry.
 */
using System;

namespace LanreVex.DataModel.BusinessEntities
{
    public partial class tRA_SetPostCode    {
        public int anPostId { get; set; }
        /// <summary>
        /// acPostUid is a Guid, while most entities here keep their uid as a string.
        /// </summary>
        public Guid acPostUid { get; set; }
        public int anCountryId { get; set; }
        public string acPost { get; set; }
        public string acName { get; set; }
        public DateTime? adTimeIns { get; set; }
        public int? anUserIns { get; set; }
        public DateTime? adTimeChg { get; set; }
        public int? anUserChg { get; set; }
        public int site_id { get; set; }
        public DateTime version_uts { get; set; }

        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual tRA_SetCountry tRA_SetCountry { get; set; }
    }
}
