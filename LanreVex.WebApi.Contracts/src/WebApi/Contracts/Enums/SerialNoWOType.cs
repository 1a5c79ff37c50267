namespace LanreVex.WebApi.Contracts.Enums
{
    /// <summary>
    /// Serial number pairing in service orders; order matters, so IP and PI differ.
    /// </summary>
    public class SerialNoWOType
    {
        public const string IssueIssue = "II";
        public const string IssueReceiving = "IP";
        public const string ReceivingReceiving = "PP";
        public const string ReceivingIssue = "PI";
    }
}
