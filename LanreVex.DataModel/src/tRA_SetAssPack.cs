/*
 * Links an item to a packing through tRA_SetItem and tRA_SetPack, with a required decimal anQty
 * and descriptive text. Its insert and change stamps hold times and user ids that may each be
 * null.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    
    public class tRA_SetAssPack
    {
        public int acIdent { get; set; }
        public string acPacking { get; set; }
        public decimal anQty { get; set; }
        public System.Nullable<System.DateTime> adTimeIns { get; set; }
        public System.Nullable<int> anUserIns { get; set; }
        public System.Nullable<System.DateTime> adTimeChg { get; set; }
        public System.Nullable<int> anUserChg { get; set; }
        public int anQId { get; set; }
        public string acPackageKind { get; set; }
        public string acDescr { get; set; }
    
        public virtual tRA_SetItem tRA_SetItem { get; set; }
        public virtual tRA_SetPack tRA_SetPack { get; set; }
    }
}
