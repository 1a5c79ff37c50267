namespace LanreVex.WebApiDomain.Enums
{
    public static class TaxReductType
    {
        /// <summary>
        /// "R" untaxed, "S" general rate.
        /// </summary>
        public const string R = "R"; //Neobdavceno
        public const string S = "S"; //Splosna davcna stopnja
    }
}
