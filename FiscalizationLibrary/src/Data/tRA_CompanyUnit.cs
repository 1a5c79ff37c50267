/*
 * Entity for one business unit of a site: address, working hours, activation and pending-request
 * state, and cadastral and building identifiers, with a link back to its tRA_ComSite and
 * collections of its devices and tRA_Move rows.
 */
namespace FiscalizationLibrary.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_CompanyUnit
    {
        /// <summary>
        /// Starts both collections empty so a new unit can be given devices and tRA_Move rows
        /// before saving.
        /// </summary>
        public tRA_CompanyUnit()
        {
            this.tRA_RefPosDevice = new HashSet<tRA_RefPosDevice>();
            this.tRA_Move = new HashSet<tRA_Move>();
        }
    
        public int company_unit_id { get; set; }
        public string company_unit_uid { get; set; }
        public string company_unit_ref { get; set; }
        public int site_id { get; set; }
        public string street { get; set; }
        public string street_num { get; set; }
        public string zip_code { get; set; }
        public string town { get; set; }
        public string region { get; set; }
        public string other_types_of_unit_desc { get; set; }
        public string working_hours { get; set; }
        /// <summary>
        /// Null until the unit has an activation time; is_active is a separate string flag, and
        /// nothing here derives one from the other.
        /// </summary>
        public Nullable<System.DateTime> activation_uts { get; set; }
        public string is_active { get; set; }
        public string has_pending_requests { get; set; }
        public System.DateTime version_uts { get; set; }
        public string description { get; set; }
        public string acCadastralNumber { get; set; }
        public string acBuildingNumber { get; set; }
        public string acBuildingSectionNumber { get; set; }
        public string acPremiseType { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual ICollection<tRA_RefPosDevice> tRA_RefPosDevice { get; set; }
        public virtual ICollection<tRA_Move> tRA_Move { get; set; }
    }
}
