/*
 * Links an invoice uid to an integer invoice number under the record's own uid.
 */
namespace LanreVex.Contracts.DataContracts {
    public class RSMoveData {
        public string rs_move_data_uid { get; set; }
        public string invoice_uid { get; set; }
        public int invoice_number { get; set; }
    }
}
