/*
 * Entity for one tax rate of a site: references, type, codes and factor, with a link to its site
 * and to the tRA_MoveTax lines that use it.
 */
namespace FiscalizationLibrary.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_SetTax
    {
        public tRA_SetTax()
        {
            this.tRA_MoveTax = new HashSet<tRA_MoveTax>();
        }
    
        public int tax_id { get; set; }
        public string tax_uid { get; set; }
        public string tax_ref { get; set; }
        public int site_id { get; set; }
        /// <summary>
        /// Both factor_old as float? and factor as decimal exist, and nothing here keeps them in
        /// step, so decide which one a calculation reads.
        /// </summary>
        public Nullable<float> factor_old { get; set; }
        public string tax_type { get; set; }
        public System.DateTime version_uts { get; set; }
        public string code { get; set; }
        public decimal factor { get; set; }
        public string pantheon_code { get; set; }
        public Nullable<System.DateTime> system_version_uts { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual ICollection<tRA_MoveTax> tRA_MoveTax { get; set; }
    }
}
