namespace LanreVex.WebApi.Contracts.Enums
{
    public static class GoodsType
    {
        public const string Issued = "I";
        public const string Received = "R";
    }
}
