/*
 * Holds display data for one status: colours, icon name and icon data as strings, a name and a hex
 * colour, with fixed camel-case JSON names for Newtonsoft.Json.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models.WorkHours.v2;

public class CurrentStatusData
{
    [JsonProperty("anColorBack")]
    public string AnColorBack { get; set; }
    [JsonProperty("anColorText")]
    public string AnColorText { get; set; }
    [JsonProperty("acIconName")]
    public string AcIconName { get; set; }
    [JsonProperty("acIconBinary")]
    public string AcIconBinary { get; set; }
    [JsonProperty("acName")]
    public string AcName { get; set; }

    /// <summary>
    /// ColorHex is a separate string and is not derived from AnColorBack in this class.
    /// </summary>
    [JsonProperty("colorHex")]
    public string ColorHex { get; set; }    
}
