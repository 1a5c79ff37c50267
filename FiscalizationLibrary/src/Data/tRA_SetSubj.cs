/*
 * Entity for one partner record of a site: oib, names, address, VAT and active flags, margin,
 * codes, email, buyer, supplier, warehouse and department fields and country id, with a link to
 * its site and two collections of tRA_Move rows.
 */
namespace FiscalizationLibrary.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_SetSubj
    {
        /// <summary>
        /// The two tRA_Move collections match the two tRA_SetSubj references on tRA_Move; both
        /// start empty.
        /// </summary>
        public tRA_SetSubj()
        {
            this.tRA_Move = new HashSet<tRA_Move>();
            this.tRA_Move1 = new HashSet<tRA_Move>();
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
        public string is_vat { get; set; }
        /// <summary>
        /// margin is float?, so null means unset, and reading it as decimal needs an explicit,
        /// null-checked cast.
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
        public Nullable<int> anCountryId { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual ICollection<tRA_Move> tRA_Move { get; set; }
        public virtual ICollection<tRA_Move> tRA_Move1 { get; set; }
    }
}
