/*
 * Inventory header whose snake_case property names become its JSON member names under Newtonsoft:
 * uid, reference, optional number, user, warehouse and two optional dates.
 */
using System;
using Newtonsoft.Json;

namespace LanreVex.Contracts.DataContracts {
    public class InventoryData {
        public Guid inventory_uid { get; set; }

        public string inventory_ref { get; set; }

        public int? inventory_number { get; set; }

        public string user_name { get; set; }

        public string user_uid { get; set; }

        public string warehouse_uid { get; set; }

        /// <summary>
        /// Both dates pass through CustomDateTimeConverter instead of Newtonsoft's default date
        /// handling, and null means the date is absent.
        /// </summary>
        [JsonConverter(typeof(CustomDateTimeConverter))]
        public DateTime? inventory_date_start { get; set; }

        [JsonConverter(typeof(CustomDateTimeConverter))]
        public DateTime? inventory_date_confirm { get; set; }
    }
}
