/*
 * Sets up the partial-cancel modal with its type and the default decimal places for values, prices
 * and quantities.
 */
using System;

namespace LanreVex.BackOffice.Models
{
    public class PartialCancelInvoiceModalModel
    {
        public string Type { get; set; }
        public int PartialCancelDefaultDecimalPlacesValue { get; set; }
        public int PartialCancelDefaultDecimalPlacesPrice { get; set; }
        public int PartialCancelDefaultDecimalPlacesQuantity { get; set; }
    }
}
