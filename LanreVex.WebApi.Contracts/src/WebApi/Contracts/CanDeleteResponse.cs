/*
 * Reports a delete check as a free-text Response plus separate boolean flags, each false unless
 * set, with strings for the period and the connected traffic document.
 */
namespace LanreVex.WebApi.Contracts
{
    public class CanDeleteResponse
    {
        public string AcKey { get; set; }

        public string Response { get; set; }

        public bool ShowError { get; set; }

        public bool HasCashExpenditureOrTransfer { get; set; }

        public bool HasConnectedCredit { get; set; }

        public bool IsLastDoc { get; set; }

        public bool HasConnectedSummaryDocument { get; set; }

        public bool MissingDeletePermission { get; set; }

        public bool IsVATPeriodClosed { get; set; }

        public string Period { get; set; }

        public bool HasConnectedTrafficDocument { get; set; }

        public string ConnectedTrafficAcKey { get; set; }

        /// <summary>
        /// Held as a string here, unlike the integer AnNo used by other contracts in this
        /// namespace.
        /// </summary>
        public string ConnectedTrafficAnNo { get; set; }
    }
}
