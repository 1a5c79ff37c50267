namespace LanreVex.WebApi.Contracts.Enums
{
    public static class LookupSBType
    {
        /// <summary>
        /// Person type lookup - in database spec_sb.acType = "P"
        /// </summary>
        public const string Person = "P";
        /// <summary>
        /// Subject type lookup - in database spec_sb.acType = "S"
        /// </summary>
        public const string Subject = "S";
    }
}
