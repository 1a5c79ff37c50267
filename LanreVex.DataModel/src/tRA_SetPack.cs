/*
 * Describes one pack record with string attributes and insert and change audit fields. It is
 * linked to a tRA_SetPackWT and to the tRA_SetAssPack records that use it, and the constructor
 * starts that collection empty.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_SetPack
    {
        public tRA_SetPack()
        {
            this.tRA_SetAssPack = new HashSet<tRA_SetAssPack>();
        }
    
        public string acPacking { get; set; }
        public string acSetOfMat { get; set; }
        public string acHandling { get; set; }
        public string acSetOfPurchase { get; set; }
        public string acDangerProp { get; set; }
        public string acClassif { get; set; }
        public string acDangerWasteType { get; set; }
        public string acIngradient { get; set; }
        public string acProc { get; set; }
        /// <summary>
        /// The audit pairs adTimeIns/anUserIns and adTimeChg/anUserChg are all nullable, so a
        /// record may lack any of them.
        /// </summary>
        public Nullable<System.DateTime> adTimeIns { get; set; }
        public Nullable<int> anUserIns { get; set; }
        public Nullable<System.DateTime> adTimeChg { get; set; }
        public Nullable<int> anUserChg { get; set; }
        /// <summary>
        /// anQId is the only non-nullable int in this class.
        /// </summary>
        public int anQId { get; set; }
    
        public virtual tRA_SetPackWT tRA_SetPackWT { get; set; }
        public virtual ICollection<tRA_SetAssPack> tRA_SetAssPack { get; set; }
    }
}
