/*
 * Holds one currency code and name for a site and lists the moves and orders that use it. tRA_Move
 * and tRA_Order each carry an anCurrencyId and a tRA_SetCurrency reference back.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public class tRA_SetCurrency
    {
        /// <summary>
        /// Both collections start empty, so a new currency can take moves and orders without a null
        /// check.
        /// </summary>
        public tRA_SetCurrency()
        {
            this.tRA_Move = new HashSet<tRA_Move>();
            this.tRA_Order = new HashSet<tRA_Order>();
        }
    
        public int anCurrencyId { get; set; }
        public System.Guid anCurrencyUid { get; set; }
        public string acCurrency { get; set; }
        public string acName { get; set; }
        public System.Nullable<System.DateTime> adTimeIns { get; set; }
        public System.Nullable<int> anUserIns { get; set; }
        public System.Nullable<System.DateTime> adTimeChg { get; set; }
        public System.Nullable<int> anUserChg { get; set; }
        public int site_id { get; set; }
        public System.DateTime version_uts { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual ICollection<tRA_Move> tRA_Move { get; set; }
        public virtual ICollection<tRA_Order> tRA_Order { get; set; }
    }
}
