/*
 * Shared view settings: decimal-place defaults for value, price and quantity, flags that disable
 * inputs or show buttons, an author, four price labels, and lists of workers and fixed assets.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class DecimalPlacesViewModel
    {
        public int DefaultDecimalPlacesValue { get; set; }
        public int DefaultDecimalPlacesPrice { get; set; }
        public int DefaultDecimalPlacesQuantity { get; set; }
        public bool Disabled { get; set; }
        public bool DisabledIdentSearch { get; set; }
        public bool DisabledAddButton { get; set; }
        public bool DisplayCreateIdentButton { get; set; }
        public string Author { get; set; }
        public bool DisplayPaymentButton { get; set; }
        public bool PosCustomerRabatAllowed { get; set; }

        /// <summary>
        /// Price1Text to Price4Text hold the labels for four prices.
        /// </summary>
        public string Price1Text { get; set; }
        public string Price2Text { get; set; }
        public string Price3Text { get; set; }
        public string Price4Text { get; set; }

        public IEnumerable<PaEmployee> Workers { get; set; }
        public IEnumerable<FixedAsset> FixedAssets { get; set; }
    }
}
