/*
 * A unit of a site with address parts, working hours, activation time, active and pending flags, a
 * description, and cadastral, building and premise fields. It keeps collections of tRA_Move,
 * tRA_RefPosDevice and tRA_Order rows, which the constructor starts empty.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_CompanyUnit
    {
        public tRA_CompanyUnit()
        {
            this.tRA_Move = new HashSet<tRA_Move>();
            this.tRA_RefPosDevice = new HashSet<tRA_RefPosDevice>();
            this.tRA_Order = new HashSet<tRA_Order>();
        }
    
        public int company_unit_id { get; set; }
        public string company_unit_uid { get; set; }
        public string company_unit_ref { get; set; }
        public int site_id { get; set; }
        public string street { get; set; }
        /// <summary>
        /// street_num and zip_code are strings, so values such as "12a" or a leading zero survive
        /// unchanged.
        /// </summary>
        public string street_num { get; set; }
        public string zip_code { get; set; }
        public string town { get; set; }
        public string region { get; set; }
        public string other_types_of_unit_desc { get; set; }
        public string working_hours { get; set; }
        public Nullable<System.DateTime> activation_uts { get; set; }
        /// <summary>
        /// is_active and has_pending_requests are text flags, not bools, so code must compare
        /// against the exact stored text.
        /// </summary>
        public string is_active { get; set; }
        public string has_pending_requests { get; set; }
        /// <summary>
        /// version_uts cannot be null, so a new unit holds DateTime.MinValue until it is assigned.
        /// </summary>
        public System.DateTime version_uts { get; set; }
        public string description { get; set; }
        public string acCadastralNumber { get; set; }
        public string acBuildingNumber { get; set; }
        public string acBuildingSectionNumber { get; set; }
        public string acPremiseType { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual ICollection<tRA_Move> tRA_Move { get; set; }
        public virtual ICollection<tRA_RefPosDevice> tRA_RefPosDevice { get; set; }
        public virtual ICollection<tRA_Order> tRA_Order { get; set; }
    }
}
