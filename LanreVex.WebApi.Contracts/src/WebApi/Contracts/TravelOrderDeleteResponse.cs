/*
 * Result of a delete check on a travel order. It holds posting, confirmation, cash-flow and
 * pay-order flags, a message, whether deletion may proceed and whether to show the message.
 */
namespace LanreVex.WebApi.Contracts
{
    public class TravelOrderDeleteResponse
    {
        public string AcKey { get; set; }
        public bool IsPosted { get; set; }
        public bool IsConfirmed { get; set; }
        public bool IsCashFlow { get; set; }
        public bool IsPayOrder { get; set; }
        public string Message { get; set; }
        public bool CanBeDeleted { get; set; }
        public string AcKeyDisplay { get; set; }
        public bool DisplayMessage { get; set; }
        public string DocType { get; set; }

    }
}
