/*
 * Describes one partner of a site: its identity fields, address, flags, an optional margin and an
 * optional country. It is the hub of many relations, with two move collections, three order
 * collections, and stock, inventory, move-subject, subject-user and exchange-package lists. The
 * constructor gives each of these ten collections an empty HashSet, so a newly built partner can
 * be linked without null checks.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_SetSubj
    {
        public tRA_SetSubj()
        {
            this.tRA_Move = new HashSet<tRA_Move>();
            // tRA_Move and tRA_Move1, like tRA_Order, tRA_Order1 and tRA_Order2, are separate sets
            // of the same type, so adding a record to one does not add it to another.
            this.tRA_Move1 = new HashSet<tRA_Move>();
            this.tRA_Stock = new HashSet<tRA_Stock>();
            this.tRA_Order = new HashSet<tRA_Order>();
            this.tRA_Order1 = new HashSet<tRA_Order>();
            this.tRA_Order2 = new HashSet<tRA_Order>();
            this.tRA_SetSubjUser = new HashSet<tRA_SetSubjUser>();
            this.tRA_Inventory = new HashSet<tRA_Inventory>();
            this.tRA_MoveSubject = new HashSet<tRA_MoveSubject>();
            this.tRA_ExchangePackage = new HashSet<tRA_ExchangePackage>();
        }
    
        public int partner_id { get; set; }
        public string partner_uid { get; set; }
        public int site_id { get; set; }
        public string oib { get; set; }
        public string name { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string street { get; set; }
        public string street_num { get; set; }
        public string zip_code { get; set; }
        public string town { get; set; }
        public string region { get; set; }
        /// <summary>
        /// is_vat, is_active and right_to_forget are strings rather than bool.
        /// </summary>
        public string is_vat { get; set; }
        /// <summary>
        /// margin is nullable, so a partner without a margin holds null, not zero.
        /// </summary>
        public Nullable<float> margin { get; set; }
        public System.DateTime version_uts { get; set; }
        public string code { get; set; }
        public string is_active { get; set; }
        public string email { get; set; }
        public string acBuyer { get; set; }
        public string acSupplier { get; set; }
        public string acWarehouse { get; set; }
        public string acDept { get; set; }
        public Nullable<System.DateTime> system_version_uts { get; set; }
        /// <summary>
        /// anCountryId is nullable, so a partner need not be tied to any tRA_SetCountry.
        /// </summary>
        public Nullable<int> anCountryId { get; set; }
        public string fiscal_number { get; set; }
        public string right_to_forget { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual ICollection<tRA_Move> tRA_Move { get; set; }
        public virtual ICollection<tRA_Move> tRA_Move1 { get; set; }
        public virtual ICollection<tRA_Stock> tRA_Stock { get; set; }
        public virtual ICollection<tRA_Order> tRA_Order { get; set; }
        public virtual ICollection<tRA_Order> tRA_Order1 { get; set; }
        public virtual ICollection<tRA_Order> tRA_Order2 { get; set; }
        public virtual ICollection<tRA_SetSubjUser> tRA_SetSubjUser { get; set; }
        public virtual tRA_SetCountry tRA_SetCountry { get; set; }
        public virtual ICollection<tRA_Inventory> tRA_Inventory { get; set; }
        public virtual ICollection<tRA_MoveSubject> tRA_MoveSubject { get; set; }
        public virtual ICollection<tRA_ExchangePackage> tRA_ExchangePackage { get; set; }
    }
}
