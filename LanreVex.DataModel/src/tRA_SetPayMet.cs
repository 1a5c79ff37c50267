/*
 * Describes one payment method of a site with a discount factor, an optional picture and code
 * fields. It lists the tRA_MoveCash records that use it, starting with an empty HashSet.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_SetPayMet
    {
        public tRA_SetPayMet()
        {
            this.tRA_MoveCash = new HashSet<tRA_MoveCash>();
        }
    
        public int payment_type_id { get; set; }
        public string payment_type_uid { get; set; }
        public int site_id { get; set; }
        public string payment_method { get; set; }
        public string name { get; set; }
        /// <summary>
        /// discount_factor is a plain float, and nothing in this class limits its range.
        /// </summary>
        public float discount_factor { get; set; }
        public Nullable<int> picture_id { get; set; }
        public System.DateTime version_uts { get; set; }
        public string code { get; set; }
        public string pantheon_code { get; set; }
        public Nullable<System.DateTime> system_version_uts { get; set; }
    
        public virtual tRA_ComPicture tRA_ComPicture { get; set; }
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual ICollection<tRA_MoveCash> tRA_MoveCash { get; set; }
    }
}
