/*
 * Holds one activity for display: name, icon name and icon data, colours, total time and a hex
 * colour. The JsonProperty attributes fix the camel-case JSON names used by Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace LanreVex.WebApiDomain.Models.WorkHours.v2;

public class ActivityData
{
    [JsonProperty("acName")]
    public string AcName { get; set; }
    [JsonProperty("acIconName")]
    public string AcIconName { get; set; }
    [JsonProperty("acIconBinary")]
    public string AcIconBinary { get; set; }
    /// <summary>
    /// Colours are strings here, unlike the int colours in the entity models.
    /// </summary>
    [JsonProperty("anColorBack")]
    public string AnColorBack { get; set; }
    [JsonProperty("anColorText")]
    public string AnColorText { get; set; }
    [JsonProperty("anTotalTime")]
    public int AnTotalTime { get; set; }

    [JsonProperty("colorHex")]
    public string ColorHex { get; set; }
}
