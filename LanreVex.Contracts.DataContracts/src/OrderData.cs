/*
 * Order header exchanged as JSON, whose snake_case property names are the keys since no renaming
 * attributes are applied. Its three timestamps use CustomDateTimeConverter, so they travel as
 * "yyyy-MM-dd HH:mm:ss" text with no offset or zone. OrderItemData carries a matching order_uid
 * field for the lines.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace LanreVex.Contracts.DataContracts
{
    public class OrderData
    {
        public string order_uid { get; set; }
        public string order_ref { get; set; }
        public string partner_uid { get; set; }
        public string prsn3_uid { get; set; }
        public string warehouse_uid { get; set; }
        public string user_uid { get; set; }
        public string clerk_uid { get; set; }
        public string company_unit_uid { get; set; }
        public string device_uid { get; set; }
        /// <summary>
        /// Nullable, so an order without a number serializes order_num as null.
        /// </summary>
        public int? order_num { get; set; }
        public string order_type { get; set; }
        /// <summary>
        /// order_uts is non-nullable and takes the default when absent, whereas delivery_uts and
        /// payment_uts stay null.
        /// </summary>
        [JsonConverter(typeof(CustomDateTimeConverter))]
        public DateTime order_uts { get; set; }
        [JsonConverter(typeof(CustomDateTimeConverter))]
        public DateTime? delivery_uts { get; set; }
        [JsonConverter(typeof(CustomDateTimeConverter))]
        public DateTime? payment_uts { get; set; }

        //server gets this incorrect in latest files so I set it as object  
        public object is_in_pdv { get; set; } 

        /// <summary>
        /// Totals without and with tax are stored side by side, and nothing here recomputes one
        /// from the other.
        /// </summary>
        public decimal total_amount { get; set; }
        public decimal? total_amount_fee { get; set; }
        public decimal total_tax { get; set; }
        public decimal total_amount_with_tax { get; set; }
        public decimal? discount_factor { get; set; }
        public string note { get; set; }

        public string acDocTypeUid { get; set; }
        public string acDept { get; set; }
        public string acCurrencyUid { get; set; }
        public decimal? anFxRate { get; set; }
        public string acKey { get; set; }

    }
}
