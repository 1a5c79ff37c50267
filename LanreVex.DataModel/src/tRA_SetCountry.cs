/*
 * Holds one country with its name and code, keyed by an int id and a Guid and scoped to a site. It
 * lists the post codes and subjects that refer to it.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public class tRA_SetCountry
    {
        /// <summary>
        /// Starts both collections as empty sets so post codes and subjects can be added straight
        /// away without a null check.
        /// </summary>
        public tRA_SetCountry()
        {
            this.tRA_SetPostCode = new HashSet<tRA_SetPostCode>();
            this.tRA_SetSubj = new HashSet<tRA_SetSubj>();
        }
    
        public int anCountryId { get; set; }
        public System.Guid anCountryUid { get; set; }
        public string acCountry { get; set; }
        public string acCountryCode { get; set; }
        public System.Nullable<System.DateTime> adTimeIns { get; set; }
        public System.Nullable<int> anUserIns { get; set; }
        public System.Nullable<System.DateTime> adTimeChg { get; set; }
        public System.Nullable<int> anUserChg { get; set; }
        public int site_id { get; set; }
        public System.DateTime version_uts { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual ICollection<tRA_SetPostCode> tRA_SetPostCode { get; set; }
        public virtual ICollection<tRA_SetSubj> tRA_SetSubj { get; set; }
    }
}
