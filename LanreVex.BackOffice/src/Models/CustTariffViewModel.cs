/*
 * Form model for a single tariff: code, name, rate, unit and currency, edit and disabled flags,
 * three decimal-place defaults for value, price and quantity, and an error message.
 */
namespace LanreVex.BackOffice.Models
{
    public class CustTariffViewModel
    {
        public string CustTariff { get; set; }
        public string Name { get; set; }
        public decimal Rate { get; set; }
        public string Unit { get; set; }
        public bool Disabled { get; set; }
        public bool IsEdit { get; set; }

        public int DefaultDecimalPlacesValue { get; set; }
        public int DefaultDecimalPlacesPrice { get; set; }
        public int DefaultDecimalPlacesQuantity { get; set; }
        public string Currency { get; set; }

        public string Error { get; set; }
    }
}
