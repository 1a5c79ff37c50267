namespace LanreVex.WebApi.Contracts.Enums
{
    /// <summary>
    /// Issued and received goods codes.
    /// </summary>
    public static class GoodsType
    {
        public const string Issued = "I";
        public const string Received = "R";
    }
}
