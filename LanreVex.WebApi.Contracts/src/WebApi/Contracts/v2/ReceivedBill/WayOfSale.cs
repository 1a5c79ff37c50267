namespace LanreVex.WebApi.Contracts.v2.ReceivedBill
{
    /// <summary>
    /// Types of VAT settings
    /// </summary>
    public static class WayOfSale
    {
        /// <summary>
        /// Several letters repeat across constants: K appears three times and E twice. A stored
        /// code alone does not tell you which constant it came from.
        /// </summary>
        public const string IsTaxComitted = "Z";                      // withholding
        public const string FinalBuyer = "K";                      // without tax
        public const string ExportSale = "I";                      // goods are outside EU
        public const string ExportSaleEU = "E";
        public const string DomesticTaxpayers = "D";                      // goods between taxpayers in Slovenia
        public const string Flatrate = "F";
        public const string OtherNotTaxComitted = "K";                      // without tax
        public const string R1 = "1";                      // taxed by regular PDV rate
        public const string R2 = "2";                      // taxed by intermediate PDV rate
        public const string RS = "S";                      // taxed by special rate
        public const string BiH = "B";                      //BiH
        public const string BrckoDistrictBiH = "K";                      //Brčko distrikt BiH
        public const string Import = "U";                      // goods are coming from outside EU
        public const string ImportEU = "E";                      // goods are coming from inside EU
        public const string Nonresident = "N";                      // non-resident
        public const string DiplomaticConsulate = "C";                      // diplomatic or consular office of country in SLO
        public const string Other = "O";                      // Other
    }
}
