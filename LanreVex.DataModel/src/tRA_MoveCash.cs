/*
 * Records one payment against a move. invoice_id and the tRA_Move reference tie it to its parent,
 * and payment_type_id and tRA_SetPayMet tie it to a payment method. amount and return_amount are
 * nullable floats.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    
    public class tRA_MoveCash
    {
        public int invoice_payment_type_id { get; set; }
        public Nullable<int> invoice_id { get; set; }
        public Nullable<int> payment_type_id { get; set; }
        public string payment_type_name { get; set; }
        public Nullable<System.DateTime> invoice_payment_type_uts { get; set; }
        public string payment_number { get; set; }
        public Nullable<float> amount { get; set; }
        public Nullable<float> return_amount { get; set; }
    
        public virtual tRA_Move tRA_Move { get; set; }
        public virtual tRA_SetPayMet tRA_SetPayMet { get; set; }
    }
}
