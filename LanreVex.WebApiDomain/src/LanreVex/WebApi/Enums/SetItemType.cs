namespace LanreVex.WebApi.Enums
{
    /// <summary>
    /// Type of set item
    /// </summary>
    public static class SetItemType
    {
        /// <summary>
        /// Goods
        /// </summary>
        public const string Goods = "B";
        /// <summary>
        /// Material
        /// </summary>
        public const string Material = "M";
        /// <summary>
        /// Service
        /// </summary>
        public const string Service = "S";
        /// <summary>
        /// Product
        /// </summary>
        public const string Product = "P";
        /// <summary>
        /// CompoundService
        /// </summary>
        public const string CompoundService = "U";
        /// <summary>
        /// ServicesPackage
        /// </summary>
        public const string ServicesPackage = "H";
        /// <summary>
        /// ConsignmentGoods
        /// </summary>
        public const string ConsignmentGoods = "K";
        /// <summary>
        /// CompoundGoods
        /// </summary>
        public const string CompoundGoods = "C";
        /// <summary>
        /// PackagedGoods
        /// </summary>
        public const string PackagedGoods = "A";
        /// <summary>
        /// GoodsPackage
        /// </summary>
        public const string GoodsPackage = "G";
        /// <summary>
        /// Packaging
        /// </summary>
        public const string Packaging = "E";        
    }
}
