/*
 * Describes one pack type with a decimal price and audit fields, and lists the tRA_SetPack records
 * that reference it, starting with an empty HashSet.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_SetPackWT
    {
        public tRA_SetPackWT()
        {
            this.tRA_SetPack = new HashSet<tRA_SetPack>();
        }
    
        public string acSetOfPacking { get; set; }
        public string acType { get; set; }
        /// <summary>
        /// anPrice is a required decimal, unlike the nullable anPrice on tRA_SetItem.
        /// </summary>
        public decimal anPrice { get; set; }
        public Nullable<System.DateTime> adTimeIns { get; set; }
        public Nullable<int> anUserIns { get; set; }
        public Nullable<System.DateTime> adTimeChg { get; set; }
        public Nullable<int> anUserChg { get; set; }
        public int anQId { get; set; }
    
        public virtual ICollection<tRA_SetPack> tRA_SetPack { get; set; }
    }
}
