/*
 * Holds one tax line of a move: tax_id with its tRA_SetTax reference, plus base_amount and
 * tax_amount. Both amounts are non-nullable floats that read 0 until set, and the line is scoped
 * by site_id and invoice_id.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    
    public class tRA_MoveTax
    {
        public int invoice_tax_id { get; set; }
        public string invoice_tax_uid { get; set; }
        public int site_id { get; set; }
        public int invoice_id { get; set; }
        public int tax_id { get; set; }
        public float base_amount { get; set; }
        public float tax_amount { get; set; }
        public System.DateTime version_uts { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual tRA_Move tRA_Move { get; set; }
        public virtual tRA_SetTax tRA_SetTax { get; set; }
    }
}
