/*
 * Stores a party's name, address, vat_number and a transaction reference as text on the move's own
 * record. It also keeps an optional partner_id and a tRA_SetSubj link.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    
    public class tRA_MoveSubject
    {
        public int move_subject_id { get; set; }
        public System.Guid move_subject_uid { get; set; }
        public int invoice_id { get; set; }
        public Nullable<int> partner_id { get; set; }
        public string name { get; set; }
        public string address { get; set; }
        public string vat_number { get; set; }
        public string transaction_reference_number { get; set; }
    
        public virtual tRA_Move tRA_Move { get; set; }
        public virtual tRA_SetSubj tRA_SetSubj { get; set; }
    }
}
