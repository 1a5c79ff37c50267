/*
 * Attaches insurance details to a move: a name, a policy number, and a decimal amount and factor
 * that may each be null. It is keyed by an int id and a Guid.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    
    public class tRA_MoveVetInsurance
    {
        public int move_vet_insurance_id { get; set; }
        public System.Guid move_vet_insurance_uid { get; set; }
        public int site_id { get; set; }
        public int invoice_id { get; set; }
        public System.DateTime version_uts { get; set; }
        public string insurance_name { get; set; }
        public Nullable<decimal> insurance_amount { get; set; }
        public Nullable<decimal> insurance_factor { get; set; }
        public string insurance_policy_number { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual tRA_Move tRA_Move { get; set; }
    }
}
