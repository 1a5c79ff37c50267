/*
 * Single-letter string codes that classify items, from goods and services to materials and
 * packaging; each letter is distinct within this class.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class SetItemType
    {
        /// <summary>
        /// The codes are case-sensitive single characters, so a lowercase letter equals none of
        /// these constants.
        /// </summary>
        public const string Goods = "B";//Blago
        public const string Service = "S";
        public const string CompositeService = "U";
        public const string PackagedGoods = "A";
        public const string Material = "M";//Material
        public const string Product = "P";//Proizvod
        public const string ServicesPackage = "H";
        public const string ConsignmentGoods = "K";//(Blago v konsignaciji)
        public const string CompoundGoods = "C";//Sestavljeno blago 
        public const string GoodsPackage = "G";//Paket blaga
        public const string Packaging = "E";//Embalaža
    }
}
