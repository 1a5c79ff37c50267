/*
 * Holds one order header, with its lines in tRA_OrderItem, in much the same shape as tRA_Move.
 * Party, warehouse, user, device, document type and currency ids sit beside references to the
 * records they name. Unlike tRA_Move, every money figure here is decimal. company_unit_id and
 * device_id are also required ints rather than nullable.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public class tRA_Order
    {
        /// <summary>
        /// Starts tRA_OrderItem as an empty set so lines can be added straight after construction.
        /// The set compares lines by reference.
        /// </summary>
        public tRA_Order()
        {
            this.tRA_OrderItem = new HashSet<tRA_OrderItem>();
        }
    
        public int order_id { get; set; }
        public string order_uid { get; set; }
        public string order_ref { get; set; }
        public Nullable<int> partner_id { get; set; }
        /// <summary>
        /// partner_id and prsn3_id are nullable, while user_id and clerk_id are not. The three
        /// tRA_SetSubj and two tRA_SetUser references are separate properties, each set on its own.
        /// </summary>
        public Nullable<int> prsn3_id { get; set; }
        public int warehouse_id { get; set; }
        public int user_id { get; set; }
        public int clerk_id { get; set; }
        public int company_unit_id { get; set; }
        public int device_id { get; set; }
        public Nullable<int> order_num { get; set; }
        public string order_type { get; set; }
        /// <summary>
        /// order_uts is required, so an order never given one holds DateTime.MinValue. delivery_uts
        /// and payment_uts may stay null.
        /// </summary>
        public System.DateTime order_uts { get; set; }
        public Nullable<System.DateTime> delivery_uts { get; set; }
        public Nullable<System.DateTime> payment_uts { get; set; }
        public string is_in_pdv { get; set; }
        public Nullable<decimal> total_amount { get; set; }
        public Nullable<decimal> total_amount_fee { get; set; }
        public Nullable<decimal> total_tax { get; set; }
        public Nullable<decimal> total_amount_with_tax { get; set; }
        public Nullable<decimal> discount_factor { get; set; }
        public string note { get; set; }
        public Nullable<int> anDocTypeId { get; set; }
        public string acDept { get; set; }
        public Nullable<int> anCurrencyId { get; set; }
        public Nullable<decimal> anFxRate { get; set; }
        public string acKey { get; set; }
        public System.DateTime version_uts { get; set; }
        public int site_id { get; set; }
    
        public virtual tRA_CompanyUnit tRA_CompanyUnit { get; set; }
        public virtual tRA_SetSubj tRA_SetSubj { get; set; }
        public virtual tRA_SetSubj tRA_SetSubj1 { get; set; }
        public virtual tRA_SetSubj tRA_SetSubj2 { get; set; }
        public virtual tRA_SetUser tRA_SetUser { get; set; }
        public virtual tRA_SetUser tRA_SetUser1 { get; set; }
        public virtual tRA_RefPosDevice tRA_RefPosDevice { get; set; }
        public virtual tRA_SetDocType tRA_SetDocType { get; set; }
        public virtual tRA_SetCurrency tRA_SetCurrency { get; set; }
        public virtual ICollection<tRA_OrderItem> tRA_OrderItem { get; set; }
        public virtual tRA_ComSite tRA_ComSite { get; set; }
    }
}
