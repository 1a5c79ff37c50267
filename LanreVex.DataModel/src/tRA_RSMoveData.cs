/*
 * Ties an extra numbered record to a move by invoice_id and site_id, with its own int id and Guid.
 * invoice_number may be null, while invoice_id may not.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    
    public class tRA_RSMoveData
    {
        public int rs_move_data_id { get; set; }
        public System.Guid rs_move_data_uid { get; set; }
        public int invoice_id { get; set; }
        public Nullable<int> invoice_number { get; set; }
        public int site_id { get; set; }
        public System.DateTime version_uts { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual tRA_Move tRA_Move { get; set; }
    }
}
