/*
 * One insurance entry tied to an invoice uid: insurer name, policy number, and an optional amount
 * and factor.
 */
namespace LanreVex.Contracts.DataContracts {
    public class MoveVetInsuranceData {
        public string move_vet_insurance_uid { get; set; }
        public string invoice_uid { get; set; }
        public string insurance_name { get; set; }
        public string insurance_policy_number { get; set; }
        public decimal? insurance_amount { get; set; }
        public decimal? insurance_factor { get; set; }
    }
}
