/*
 * Logs one change to a move as a change_parameter with its old_value and new_value, all as text,
 * plus the nullable time it happened. user_name is kept as text beside the nullable user_id and
 * the tRA_SetUser link.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    
    public class tRA_MoveUndo
    {
        public int invoice_change_id { get; set; }
        public string invoice_change_uid { get; set; }
        public int site_id { get; set; }
        public int invoice_id { get; set; }
        public Nullable<System.DateTime> change_uts { get; set; }
        public string change_parameter { get; set; }
        public string old_value { get; set; }
        public string new_value { get; set; }
        public System.DateTime version_uts { get; set; }
        public string user_name { get; set; }
        public Nullable<int> user_id { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual tRA_Move tRA_Move { get; set; }
        public virtual tRA_SetUser tRA_SetUser { get; set; }
    }
}
