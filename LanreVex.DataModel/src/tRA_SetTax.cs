/*
 * Describes one tax rate of a site with its references and codes. It holds the tRA_SetTaxGroup
 * records linked to it, the tRA_MoveTax records using it and an optional tRA_SetRSTaxType, and the
 * constructor starts both collections empty.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_SetTax
    {
        public tRA_SetTax()
        {
            this.tRA_MoveTax = new HashSet<tRA_MoveTax>();
            this.tRA_SetTaxGroup = new HashSet<tRA_SetTaxGroup>();
        }
    
        public int tax_id { get; set; }
        public string tax_uid { get; set; }
        public string tax_ref { get; set; }
        public int site_id { get; set; }
        /// <summary>
        /// factor_old is a nullable float and factor is a required decimal. They are separate
        /// properties, and nothing here copies one into the other.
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
        public virtual ICollection<tRA_SetTaxGroup> tRA_SetTaxGroup { get; set; }
        public virtual tRA_SetRSTaxType tRA_SetRSTaxType { get; set; }
    }
}
