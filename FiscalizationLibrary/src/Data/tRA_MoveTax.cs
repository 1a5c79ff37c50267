/*
 * One tax line of a tRA_Move row: base and tax amounts for one tRA_SetTax, tied to its site.
 */
namespace FiscalizationLibrary.Data
{
    using System;
    
    public partial class tRA_MoveTax
    {
        public int invoice_tax_id { get; set; }
        public string invoice_tax_uid { get; set; }
        public int site_id { get; set; }
        public int invoice_id { get; set; }
        public int tax_id { get; set; }
        /// <summary>
        /// Non-nullable float amounts; they read 0 on a new instance and have float precision.
        /// </summary>
        public float base_amount { get; set; }
        public float tax_amount { get; set; }
        public System.DateTime version_uts { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual tRA_Move tRA_Move { get; set; }
        public virtual tRA_SetTax tRA_SetTax { get; set; }
    }
}
