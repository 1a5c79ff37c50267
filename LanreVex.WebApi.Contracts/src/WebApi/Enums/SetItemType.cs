/*
 * Item kind codes as single letters. Each letter is distinct, so a stored code identifies exactly
 * one kind.
 */
namespace LanreVex.WebApi.Enums
{
    public static class SetItemType
    {
        public const string Goods = "B";
        public const string Service = "S";
        public const string Material = "M";
        public const string Product = "P";
        public const string CompoundService = "U";
        public const string ServicesPackage = "H";
        public const string ConsignmentGoods = "K";
        public const string CompoundGoods = "C";
        public const string PackagedGoods = "A";
        public const string GoodsPackage = "G";
        public const string Packaging = "E";
    }
}
