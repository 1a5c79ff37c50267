/*
 * Copy status of one document: its keys, a message, a flag for whether copying is allowed and a
 * flag for showing the message.
 */
namespace LanreVex.BackOffice.Models.TravelOrders
{
    public class TravelOrderCopyStatus
    {
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public string Message { get; set; }
        public bool CanBeCopied { get; set; }
        public bool DisplayMessage { get; set; }
    }
}
