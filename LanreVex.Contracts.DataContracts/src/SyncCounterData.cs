/*
 * Counter record keyed by device, counter name and business year; all four members serialize under
 * snake_case names.
 */
namespace LanreVex.Contracts.DataContracts
{
    public class SyncCounterData
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "device_uid")]
        public string DeviceUid { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "counter_name")]
        public string CounterName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "business_year")]
        public int BusinessYear { get; set; }

        /// <summary>
        /// Nullable, so a counter with no value yet is null rather than 0.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "counter_value")]
        public int? CounterValue { get; set; }
    }
}
