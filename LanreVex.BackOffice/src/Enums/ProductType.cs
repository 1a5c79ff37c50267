namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// These one-letter type codes are checked as case-sensitive strings, so every letter must stay
    /// unique.
    /// </summary>
    public static class ProductType
    {
        /// <summary>
        /// ROBA
        /// </summary>
        public const string Product = "P";

        /// <summary>
        ///     Roba - jednostavni artikl
        /// </summary>
        public const string Goods = "B";

        /// <summary>
        ///     Kompozitni artikl
        /// </summary>
        public const string CompositeGoods = "C";

        /// <summary>
        ///     Roba na robno / veleprodajnom nalogu
        /// </summary>
        public const string CommissionGoods = "K";

        /// <summary>
        ///     Spakovani artikal
        /// </summary>
        public const string PackagedGoods = "A";

        /// <summary>
        ///     Materijal
        /// </summary>
        public const string Material = "M";

        /// <summary>
        ///     Pakovanje
        /// </summary>
        public const string Packaging = "E";

        /// <summary>
        ///     Usluga bez sastavnica
        /// </summary>
        public const string Service = "S";

        /// <summary>
        ///     Usluga sa sastavnicama
        /// </summary>
        public const string CompiledService = "U";

        /// <summary>
        ///     Roba - paket
        /// </summary>
        public const string CommodityPackage = "G";

        /// <summary>
        ///     Usluga - paket
        /// </summary>
        public const string ServicePackage = "H";

        /// <summary>
        ///     Osnovna sredstva
        /// </summary>
        public const string FixedAssets = "F";

        /// <summary>
        ///     Izdavanje u zakup
        /// </summary>
        public const string Rent = "R";
    }
}
