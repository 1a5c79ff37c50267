/*
 * Entity for one company site: identity, login and certificate settings, company details, a
 * deletion mark and a version timestamp, with navigation collections of its tRA_CompanyUnit,
 * tRA_ParamSys, tRA_RefPosDevice, tRA_Move, tRA_MoveTax, tRA_SetSubj, tRA_SetUser and tRA_SetTax
 * rows.
 */
namespace FiscalizationLibrary.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_ComSite
    {
        /// <summary>
        /// Each collection starts as an empty HashSet so a new site can take related rows without
        /// null checks; EF can fill or replace them when it loads a site.
        /// </summary>
        public tRA_ComSite()
        {
            this.tRA_CompanyUnit = new HashSet<tRA_CompanyUnit>();
            this.tRA_ParamSys = new HashSet<tRA_ParamSys>();
            this.tRA_RefPosDevice = new HashSet<tRA_RefPosDevice>();
            this.tRA_Move = new HashSet<tRA_Move>();
            this.tRA_MoveTax = new HashSet<tRA_MoveTax>();
            this.tRA_SetSubj = new HashSet<tRA_SetSubj>();
            this.tRA_SetUser = new HashSet<tRA_SetUser>();
            this.tRA_SetTax = new HashSet<tRA_SetTax>();
        }
    
        public int site_id { get; set; }
        public string site_uid { get; set; }
        public string site_ref { get; set; }
        public string identifier { get; set; }
        public string password { get; set; }
        public string name { get; set; }
        /// <summary>
        /// Flags such as this one are strings, not bool, so test them against the stored value
        /// instead of as booleans.
        /// </summary>
        public string is_fiskal_cert_dl_enabled { get; set; }
        public string fiskal_certificate_password { get; set; }
        public string company_name { get; set; }
        public string company_address { get; set; }
        public string company_mb { get; set; }
        public string company_vat { get; set; }
        public string company_r1r2 { get; set; }
        /// <summary>
        /// Nullable: null means no deletion mark has been set.
        /// </summary>
        public Nullable<System.DateTime> marked_for_deletion { get; set; }
        public string company_email { get; set; }
        /// <summary>
        /// Non-nullable, so a new instance holds DateTime.MinValue until set.
        /// </summary>
        public System.DateTime version_uts { get; set; }
    
        /// <summary>
        /// Virtual navigation properties let EF lazy-load them through proxies when lazy loading is
        /// on.
        /// </summary>
        public virtual ICollection<tRA_CompanyUnit> tRA_CompanyUnit { get; set; }
        public virtual ICollection<tRA_ParamSys> tRA_ParamSys { get; set; }
        public virtual ICollection<tRA_RefPosDevice> tRA_RefPosDevice { get; set; }
        public virtual ICollection<tRA_Move> tRA_Move { get; set; }
        public virtual ICollection<tRA_MoveTax> tRA_MoveTax { get; set; }
        public virtual ICollection<tRA_SetSubj> tRA_SetSubj { get; set; }
        public virtual ICollection<tRA_SetUser> tRA_SetUser { get; set; }
        public virtual ICollection<tRA_SetTax> tRA_SetTax { get; set; }
    }
}
