namespace LanreVex.WebApi.Enums
{
    /// <summary>
    /// Types of way of sale
    /// </summary>
    public static class WayOfSale
    {
        /// <summary>
        /// "K" appears for both FinalBuyer and OtherNotTaxComitted, so reverse lookup by value is
        /// ambiguous.
        /// </summary>
        public const string IsTaxComitted = "Z"; //acWayOfSale value for HasTax
        public const string FinalBuyer = "K"; //acWayOfSale value for HasTax
        public const string ExportSale = "I"; //acWayOfSale value for HasTax
        public const string ExportSaleEU = "E"; //acWayOfSale value for HasTax
        public const string DomesticTaxpayers = "D"; //acWayOfSale value for HasTax
        public const string Flatrate = "F"; //acWayOfSale value for HasTax
        public const string OtherNotTaxComitted = "K"; //acWayOfSale value for HasTax
        public const string R1 = "1"; //acWayOfSale value for Hasnotax
        public const string R2 = "2"; //acWayOfSale value for Hasnotax
        public const string RS = "S"; //acWayOfSale value for Hasnotax
        public const string BiH = "B"; //acWayOfSale value for Hasnotax
        /// <summary>
        /// Import and Nonresident are the codes for reverse charge.
        /// </summary>
        public const string Import = "U"; //acWayOfSale value for Reverse
        public const string Nonresident = "N"; //acWayOfSale value for Reverse
    }
}
