/*
 * Records a numbered copy of a move, keyed by an int id and a Guid and tied to its site and move
 * by site_id and invoice_id. adCopyDatetime may be null, but version_uts may not.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    
    public class tRA_MoveCopy
    {
        public int anMoveCopyId { get; set; }
        public System.Guid acMoveCopyUid { get; set; }
        public int site_id { get; set; }
        public int invoice_id { get; set; }
        public int anCopyNumber { get; set; }
        public Nullable<System.DateTime> adCopyDatetime { get; set; }
        public System.DateTime version_uts { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual tRA_Move tRA_Move { get; set; }
    }
}
