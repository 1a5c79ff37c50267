/*
 * Holds one move record as a flat set of columns plus links to related records. Foreign-key
 * integers such as site_id and warehouse_id sit beside navigation properties that carry the
 * referenced objects. Child collections such as items, taxes, payments and copies hang off the
 * move. The child types in the other files each point back here through invoice_id and a tRA_Move
 * reference, so a move and its children can be walked in either direction. No logic runs beyond
 * the constructor, which fills every collection with an empty set.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public class tRA_Move
    {
        /// <summary>
        /// Seeds all ten collections with empty HashSet instances so code can call Add straight
        /// after new. No Equals or GetHashCode override exists here, so the sets compare by
        /// reference: adding the same tRA_MoveItem object twice leaves Count at 1, while two
        /// separate objects with equal invoice_item_id both stay.
        /// </summary>
        public tRA_Move()
        {
            this.tRA_Move1 = new HashSet<tRA_Move>();
            this.tRA_MoveCash = new HashSet<tRA_MoveCash>();
            this.tRA_MoveCopy = new HashSet<tRA_MoveCopy>();
            this.tRA_MoveItem = new HashSet<tRA_MoveItem>();
            this.tRA_MoveTax = new HashSet<tRA_MoveTax>();
            this.tRA_MoveUndo = new HashSet<tRA_MoveUndo>();
            this.tRA_RSMoveData = new HashSet<tRA_RSMoveData>();
            this.tRA_MoveVetInsurance = new HashSet<tRA_MoveVetInsurance>();
            this.tRA_MoveSubject = new HashSet<tRA_MoveSubject>();
            this.tRA_ExchangePackage1 = new HashSet<tRA_ExchangePackage>();
        }
    
        public int invoice_id { get; set; }
        public string invoice_uid { get; set; }
        public string invoice_ref { get; set; }
        /// <summary>
        /// The ids here are a mix. site_id, warehouse_id and user_id are non-nullable and read 0
        /// when never assigned. partner_id and the other nullable ids may stay null.
        /// </summary>
        public int site_id { get; set; }
        public Nullable<int> partner_id { get; set; }
        public int warehouse_id { get; set; }
        public int user_id { get; set; }
        public Nullable<int> journal_id { get; set; }
        public Nullable<int> company_unit_id { get; set; }
        public Nullable<int> device_id { get; set; }
        public Nullable<int> canceled_by_invoice_id { get; set; }
        public Nullable<int> invoice_num { get; set; }
        public string invoice_type { get; set; }
        public Nullable<System.DateTime> invoice_uts { get; set; }
        public Nullable<int> tz { get; set; }
        public string zki_code { get; set; }
        public string jir_code { get; set; }
        public string zone_name { get; set; }
        /// <summary>
        /// The is_ flags are strings rather than bools, so any test against them compares text.
        /// </summary>
        public string is_in_pdv { get; set; }
        public string is_paid { get; set; }
        public string is_delivered { get; set; }
        public string is_warehouse_updated { get; set; }
        public string is_canceled { get; set; }
        /// <summary>
        /// Totals here are float, while anFxRate and tRA_Order's totals are decimal. C# needs an
        /// explicit cast in either direction between float and decimal.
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
        public Nullable<decimal> anFxRate { get; set; }
        public string acKey { get; set; }
        public string is_printed { get; set; }
        public Nullable<System.DateTime> adVKRInvoiceDate { get; set; }
        public string acVKRInvoiceNumber { get; set; }
        public string acVKRSetNumber { get; set; }
        public string acVKRSerialNumber { get; set; }
        public string invoice_language { get; set; }
        public string paragon_invoice_number { get; set; }
    
        /// <summary>
        /// tRA_Move1 and tRA_Move2 both link a move to moves of its own type, one as a collection
        /// and one as a single reference.
        /// </summary>
        public virtual ICollection<tRA_Move> tRA_Move1 { get; set; }
        public virtual tRA_Move tRA_Move2 { get; set; }
        public virtual tRA_CashReg tRA_CashReg { get; set; }
        public virtual tRA_CompanyUnit tRA_CompanyUnit { get; set; }
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual ICollection<tRA_MoveCash> tRA_MoveCash { get; set; }
        public virtual ICollection<tRA_MoveCopy> tRA_MoveCopy { get; set; }
        public virtual ICollection<tRA_MoveItem> tRA_MoveItem { get; set; }
        public virtual ICollection<tRA_MoveTax> tRA_MoveTax { get; set; }
        public virtual ICollection<tRA_MoveUndo> tRA_MoveUndo { get; set; }
        public virtual tRA_RefPosDevice tRA_RefPosDevice { get; set; }
        public virtual tRA_SetCurrency tRA_SetCurrency { get; set; }
        public virtual tRA_SetDocType tRA_SetDocType { get; set; }
        public virtual tRA_SetSubj tRA_SetSubj { get; set; }
        public virtual tRA_SetSubj tRA_SetSubj1 { get; set; }
        public virtual tRA_SetUser tRA_SetUser { get; set; }
        public virtual ICollection<tRA_RSMoveData> tRA_RSMoveData { get; set; }
        public virtual ICollection<tRA_MoveVetInsurance> tRA_MoveVetInsurance { get; set; }
        public virtual ICollection<tRA_MoveSubject> tRA_MoveSubject { get; set; }
        public virtual ICollection<tRA_ExchangePackage> tRA_ExchangePackage1 { get; set; }
    }
}
