namespace LanreVex.WebApi.Contracts.Enums
{
    /// <summary>
    /// Two letter codes that pair an issue or receipt on one side with an issue or receipt on the
    /// other.
    /// </summary>
    public static class SerialNoWOType
    {
        public const string IssueIssue = "II";
        public const string IssueReceiving = "IP";
        public const string ReceivingReceiving = "PP";
        public const string ReceivingIssue = "PI";
    }
}
