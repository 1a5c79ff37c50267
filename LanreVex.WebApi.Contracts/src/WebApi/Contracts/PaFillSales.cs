/*
 * Row of sales defaults such as parity, payment method, delivery, currency, bank and price
 * settings, with nullable insert and change audit fields and two integer ids, AnId and AnQid.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaFillSales
    {
        public int AnId { get; set; }

        public string AcParity { get; set; }

        public string AcParityPost { get; set; }

        /// <summary>
        /// AnDaysForPayment is a string, so callers must parse it before they use it as a number.
        /// </summary>
        public string AnDaysForPayment { get; set; }

        public string AcPriceRate { get; set; }

        public string AcIsocountry { get; set; }

        public string AcStatement { get; set; }

        public string AcWayOfSale { get; set; }

        public string AcPayMethod { get; set; }

        public string AcDelivery { get; set; }

        public string AcCurrency { get; set; }

        public string AcBank { get; set; }

        public string AcPriceCalcForItem { get; set; }

        /// <summary>
        /// AnClerk is likewise a string.
        /// </summary>
        public string AnClerk { get; set; }

        public DateTime? AdTimeIns { get; set; }

        public int? AnUserIns { get; set; }

        public DateTime? AdTimeChg { get; set; }

        public int? AnUserChg { get; set; }

        public int AnQid { get; set; }
    }
}
