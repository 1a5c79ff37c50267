/*
 * Entity for one tRA_Move row of a site: numbering and type, timestamps, zki and jir codes, status
 * flags, totals and payment data, currency and notes. Navigation properties link it to its company
 * unit, site, device and user, to two tRA_SetSubj rows, to its tRA_MoveTax lines and to other
 * tRA_Move rows in both directions.
 */
namespace FiscalizationLibrary.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_Move
    {
        /// <summary>
        /// Both collections start as empty HashSets so a new row can collect related moves and tax
        /// lines before saving.
        /// </summary>
        public tRA_Move()
        {
            this.tRA_Move1 = new HashSet<tRA_Move>();
            this.tRA_MoveTax = new HashSet<tRA_MoveTax>();
        }
    
        public int invoice_id { get; set; }
        public string invoice_uid { get; set; }
        public string invoice_ref { get; set; }
        public int site_id { get; set; }
        public Nullable<int> partner_id { get; set; }
        public int warehouse_id { get; set; }
        public int user_id { get; set; }
        public Nullable<int> journal_id { get; set; }
        /// <summary>
        /// company_unit_id and device_id are nullable, so code must handle a row with no unit or
        /// device id.
        /// </summary>
        public Nullable<int> company_unit_id { get; set; }
        public Nullable<int> device_id { get; set; }
        /// <summary>
        /// Nullable id; tRA_Move1 and tRA_Move2 both point back at tRA_Move, so one row can relate
        /// to other rows of the same table.
        /// </summary>
        public Nullable<int> canceled_by_invoice_id { get; set; }
        public Nullable<int> invoice_num { get; set; }
        public string invoice_type { get; set; }
        public Nullable<System.DateTime> invoice_uts { get; set; }
        public Nullable<int> tz { get; set; }
        public string zki_code { get; set; }
        public string jir_code { get; set; }
        public string zone_name { get; set; }
        public string is_in_pdv { get; set; }
        public string is_paid { get; set; }
        public string is_delivered { get; set; }
        public string is_warehouse_updated { get; set; }
        public string is_canceled { get; set; }
        /// <summary>
        /// Totals are float? here, while the contract amounts are decimal. Converting needs an
        /// explicit cast, and casting a null float? to decimal throws InvalidOperationException, so
        /// check HasValue first; float also holds only about seven significant digits.
        /// </summary>
        public Nullable<float> total_amount { get; set; }
        public Nullable<float> total_amount_fee { get; set; }
        public Nullable<float> total_tax { get; set; }
        public Nullable<float> total_amount_with_tax { get; set; }
        public Nullable<float> paid_amount { get; set; }
        public string note { get; set; }
        public System.DateTime version_uts { get; set; }
        public Nullable<System.DateTime> delivery_uts { get; set; }
        public Nullable<System.DateTime> payment_uts { get; set; }
        public string order_number { get; set; }
        public Nullable<float> discount_factor { get; set; }
        public string acDept { get; set; }
        public Nullable<int> anDocTypeId { get; set; }
        public Nullable<int> anCurrencyId { get; set; }
        /// <summary>
        /// anFxRate alone among the amounts is decimal, so combining it with the float totals needs
        /// an explicit conversion.
        /// </summary>
        public Nullable<decimal> anFxRate { get; set; }
        public string acKey { get; set; }
        public string invoice_language { get; set; }
        public string paragon_invoice_number { get; set; }
    
        public virtual tRA_CompanyUnit tRA_CompanyUnit { get; set; }
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual tRA_RefPosDevice tRA_RefPosDevice { get; set; }
        /// <summary>
        /// Two self-references: a collection of other moves and a single move, both of type
        /// tRA_Move.
        /// </summary>
        public virtual ICollection<tRA_Move> tRA_Move1 { get; set; }
        public virtual tRA_Move tRA_Move2 { get; set; }
        public virtual ICollection<tRA_MoveTax> tRA_MoveTax { get; set; }
        /// <summary>
        /// Two separate references to tRA_SetSubj, so one row can point at two different
        /// tRA_SetSubj rows.
        /// </summary>
        public virtual tRA_SetSubj tRA_SetSubj { get; set; }
        public virtual tRA_SetSubj tRA_SetSubj1 { get; set; }
        public virtual tRA_SetUser tRA_SetUser { get; set; }
    }
}
