/*
 * Request options for moving a Qid's items to the register: three check or fill flags and a Type
 * string.
 */
namespace LanreVex.WebApi.Contracts
{
    public class InventoryFixedAssetsMoveToRegisterRequest
    {
        public int Qid { get; set; }

        public bool CheckActivationDates { get; set; }

        public bool FillActivationDates { get; set; }

        public bool CheckMissingFields { get; set; }

        public string Type { get; set; }
    }
}
