/*
 * Pairs a document type code string with its DocTypeStatus value.
 */
namespace LanreVex.Contracts.DataContracts {
    public class DocTypeStatusData {
        public string DocType { get; set; }
        public DocTypeStatus Status { get; set; }
    }
}
