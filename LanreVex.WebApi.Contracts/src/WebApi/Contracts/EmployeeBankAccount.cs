namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// A worker's bank account, numbered within its account type.
    /// </summary>
    public class EmployeeBankAccount
    {
        public int QId { get; set; }
        public string Worker { get; set; }
        public string AccountType { get; set; }
        public bool InUse { get; set; }
    }
}
