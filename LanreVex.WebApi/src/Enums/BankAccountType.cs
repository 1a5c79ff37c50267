namespace LanreVex.WebApi.Enums
{
    /// <summary>
    /// Reference and TRR come from one table's code set, D from another's.
    /// </summary>
    public class BankAccountType
    {
        // Accounts types in T_ZR_ACC
        public const string Reference = "S";
        public const string TRR = "Z";

        // Accounts types in T_BAAC
        public const string D = "D";
    }
}
