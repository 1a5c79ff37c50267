namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Way-of-sale codes from more than one code set live in one class, so the same letter can
    /// appear under different members.
    /// </summary>
    public static class WayOfSale
    {
        /// <summary>
        /// Compare by the member used, not by the letter alone, because a letter such as "K" or "E"
        /// is assigned to more than one member.
        /// </summary>
        public const string IsTaxComitted = "Z";
        public const string FinalBuyer = "K";
        public const string ExportSale = "I";//izv. p. mimo EU
        public const string ExportSaleEU = "E";//izvoz v EU 
        public const string DomesticTaxpayers = "D";
        public const string Flatrate = "F";//pavšalisti
        public const string OtherNotTaxComitted = "K";//ostali neobdavčljivi promet
        /// <summary>
        /// R1, R2 and RS are kept under their short names as they stand.
        /// </summary>
        public const string R1 = "1";
        public const string R2 = "2";
        public const string RS = "S";
        public const string BiH = "B";//Bosna in Hercegovina
        public const string BrckoDistrictBiH = "K";//Brčko distrikt BiH
        public const string Import = "U";
        public const string ImportEU = "E";//Uvoz iz EU
        public const string Nonresident = "N";
        public const string DiplomaticConsulate = "C";
        public const string Other = "O"; //Ostalo
    }
}
