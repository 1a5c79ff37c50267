/*
 * Defines one document type for a site and device, with its code, dept, type and name as text. It
 * lists the moves and orders that use it.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public class tRA_SetDocType
    {
        public tRA_SetDocType()
        {
            this.tRA_Move = new HashSet<tRA_Move>();
            this.tRA_Order = new HashSet<tRA_Order>();
        }
    
        public int anDocTypeId { get; set; }
        public System.Guid anDocTypeUid { get; set; }
        public string acDocType { get; set; }
        public string acDept { get; set; }
        /// <summary>
        /// anDevice_id is a required int. The anDocTypeId on tRA_Move and tRA_Order that refers
        /// here is nullable.
        /// </summary>
        public int anDevice_id { get; set; }
        public string acType { get; set; }
        public string acName { get; set; }
        public int site_id { get; set; }
        public System.DateTime version_uts { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual ICollection<tRA_Move> tRA_Move { get; set; }
        public virtual tRA_RefPosDevice tRA_RefPosDevice { get; set; }
        public virtual ICollection<tRA_Order> tRA_Order { get; set; }
    }
}
