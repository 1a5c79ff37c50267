/*
 * Root record of a site: an identifier and password, company name, address, registry and VAT data,
 * e-mail, a certificate setting, and one collection for each kind of row tied to the site. Most
 * other entities in this model carry a site_id and a tRA_ComSite reference back here, which makes
 * this class the owner of the per-site data set. Because every collection is created empty, a new
 * site can be filled in memory before it is saved.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_ComSite
    {
        /// <summary>
        /// Each of the 36 collections starts as its own empty HashSet, so two sites never share a
        /// set. The setters are public, so code may still replace a set or set it to null after
        /// construction.
        /// </summary>
        public tRA_ComSite()
        {
            this.tRA_CashReg = new HashSet<tRA_CashReg>();
            this.tRA_CompanyUnit = new HashSet<tRA_CompanyUnit>();
            this.tRA_ComPicture = new HashSet<tRA_ComPicture>();
            this.tRA_Move = new HashSet<tRA_Move>();
            this.tRA_MoveCopy = new HashSet<tRA_MoveCopy>();
            this.tRA_MoveItem = new HashSet<tRA_MoveItem>();
            this.tRA_MoveTax = new HashSet<tRA_MoveTax>();
            this.tRA_MoveUndo = new HashSet<tRA_MoveUndo>();
            this.tRA_RefPosDevice = new HashSet<tRA_RefPosDevice>();
            this.tRA_SetCountry = new HashSet<tRA_SetCountry>();
            this.tRA_SetCurrency = new HashSet<tRA_SetCurrency>();
            this.tRA_SetDocType = new HashSet<tRA_SetDocType>();
            this.tRA_SetPayMet = new HashSet<tRA_SetPayMet>();
            this.tRA_SetPostCode = new HashSet<tRA_SetPostCode>();
            this.tRA_SetSubj = new HashSet<tRA_SetSubj>();
            this.tRA_SetTax = new HashSet<tRA_SetTax>();
            this.tRA_SetTaxGroup = new HashSet<tRA_SetTaxGroup>();
            this.tRA_SetUM = new HashSet<tRA_SetUM>();
            this.tRA_SetUser = new HashSet<tRA_SetUser>();
            this.tRA_Stock = new HashSet<tRA_Stock>();
            this.tRA_UserGroup = new HashSet<tRA_UserGroup>();
            this.tRA_SetItemCateg = new HashSet<tRA_SetItemCateg>();
            this.tRA_LinkMoveItemOrderItem = new HashSet<tRA_LinkMoveItemOrderItem>();
            this.tRA_Order = new HashSet<tRA_Order>();
            this.tRA_OrderItem = new HashSet<tRA_OrderItem>();
            this.tRA_ComConfiguration = new HashSet<tRA_ComConfiguration>();
            this.tRA_SetSubjUser = new HashSet<tRA_SetSubjUser>();
            this.tRA_LogApiMessageResend = new HashSet<tRA_LogApiMessageResend>();
            this.tRA_SetItem = new HashSet<tRA_SetItem>();
            this.tRA_RSMoveData = new HashSet<tRA_RSMoveData>();
            this.tRA_SetRSItemData = new HashSet<tRA_SetRSItemData>();
            this.tRA_MoveVetInsurance = new HashSet<tRA_MoveVetInsurance>();
            this.tRA_Inventory = new HashSet<tRA_Inventory>();
            this.tRA_InventoryItem = new HashSet<tRA_InventoryItem>();
            this.tRA_ExchangePackage = new HashSet<tRA_ExchangePackage>();
            this.tRA_ExchangeStreams = new HashSet<tRA_ExchangeStreams>();
        }
    
        /// <summary>
        /// Other entities hold a site_id of the same int type. site_uid and site_ref are further
        /// string identifiers with no format fixed here. No property in this class validates or
        /// transforms what it is given.
        /// </summary>
        public int site_id { get; set; }
        public string site_uid { get; set; }
        public string site_ref { get; set; }
        public string identifier { get; set; }
        public string password { get; set; }
        public string name { get; set; }
        /// <summary>
        /// is_fiskal_cert_dl_enabled is a string flag rather than a bool. Its allowed values come
        /// from the stored data, so compare its text instead of converting it.
        /// </summary>
        public string is_fiskal_cert_dl_enabled { get; set; }
        public string fiskal_certificate_password { get; set; }
        public string company_name { get; set; }
        public string company_address { get; set; }
        /// <summary>
        /// company_mb, company_vat and company_r1r2 are strings. This keeps leading zeros intact
        /// where a numeric type would drop them: "0123" stays four characters.
        /// </summary>
        public string company_mb { get; set; }
        public string company_vat { get; set; }
        public string company_r1r2 { get; set; }
        /// <summary>
        /// marked_for_deletion is a nullable timestamp, and null means no mark is set. Setting it
        /// removes nothing by itself, because the class has no behavior.
        /// </summary>
        public Nullable<System.DateTime> marked_for_deletion { get; set; }
        public string company_email { get; set; }
        /// <summary>
        /// version_uts is a non-nullable DateTime, so a freshly constructed site holds
        /// DateTime.MinValue until something assigns it.
        /// </summary>
        public System.DateTime version_uts { get; set; }
    
        /// <summary>
        /// Adding a child to one of these collections does not set that child's site_id or its
        /// tRA_ComSite reference. Both are plain auto-properties on the child, so keep the two
        /// sides consistent by hand.
        /// </summary>
        public virtual ICollection<tRA_CashReg> tRA_CashReg { get; set; }
        public virtual ICollection<tRA_CompanyUnit> tRA_CompanyUnit { get; set; }
        public virtual ICollection<tRA_ComPicture> tRA_ComPicture { get; set; }
        public virtual ICollection<tRA_Move> tRA_Move { get; set; }
        public virtual ICollection<tRA_MoveCopy> tRA_MoveCopy { get; set; }
        public virtual ICollection<tRA_MoveItem> tRA_MoveItem { get; set; }
        public virtual ICollection<tRA_MoveTax> tRA_MoveTax { get; set; }
        public virtual ICollection<tRA_MoveUndo> tRA_MoveUndo { get; set; }
        public virtual ICollection<tRA_RefPosDevice> tRA_RefPosDevice { get; set; }
        public virtual ICollection<tRA_SetCountry> tRA_SetCountry { get; set; }
        public virtual ICollection<tRA_SetCurrency> tRA_SetCurrency { get; set; }
        public virtual ICollection<tRA_SetDocType> tRA_SetDocType { get; set; }
        public virtual ICollection<tRA_SetPayMet> tRA_SetPayMet { get; set; }
        public virtual ICollection<tRA_SetPostCode> tRA_SetPostCode { get; set; }
        public virtual ICollection<tRA_SetSubj> tRA_SetSubj { get; set; }
        public virtual ICollection<tRA_SetTax> tRA_SetTax { get; set; }
        public virtual ICollection<tRA_SetTaxGroup> tRA_SetTaxGroup { get; set; }
        public virtual ICollection<tRA_SetUM> tRA_SetUM { get; set; }
        public virtual ICollection<tRA_SetUser> tRA_SetUser { get; set; }
        public virtual ICollection<tRA_Stock> tRA_Stock { get; set; }
        public virtual ICollection<tRA_UserGroup> tRA_UserGroup { get; set; }
        public virtual ICollection<tRA_SetItemCateg> tRA_SetItemCateg { get; set; }
        public virtual ICollection<tRA_LinkMoveItemOrderItem> tRA_LinkMoveItemOrderItem { get; set; }
        public virtual ICollection<tRA_Order> tRA_Order { get; set; }
        public virtual ICollection<tRA_OrderItem> tRA_OrderItem { get; set; }
        public virtual ICollection<tRA_ComConfiguration> tRA_ComConfiguration { get; set; }
        public virtual ICollection<tRA_SetSubjUser> tRA_SetSubjUser { get; set; }
        public virtual ICollection<tRA_LogApiMessageResend> tRA_LogApiMessageResend { get; set; }
        public virtual ICollection<tRA_SetItem> tRA_SetItem { get; set; }
        public virtual ICollection<tRA_RSMoveData> tRA_RSMoveData { get; set; }
        public virtual ICollection<tRA_SetRSItemData> tRA_SetRSItemData { get; set; }
        public virtual ICollection<tRA_MoveVetInsurance> tRA_MoveVetInsurance { get; set; }
        public virtual ICollection<tRA_Inventory> tRA_Inventory { get; set; }
        public virtual ICollection<tRA_InventoryItem> tRA_InventoryItem { get; set; }
        public virtual ICollection<tRA_ExchangePackage> tRA_ExchangePackage { get; set; }
        public virtual ICollection<tRA_ExchangeStreams> tRA_ExchangeStreams { get; set; }
    }
}
