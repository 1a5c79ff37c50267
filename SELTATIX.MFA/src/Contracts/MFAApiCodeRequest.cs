/*
 * Shape of the JSON body that asks for a one-time code, with wire names fixed by the attributes,
 * plus string constants naming the delivery channels.
 */
using System.Text.Json.Serialization;

namespace SELTATIX.MFA.Contracts
{

    public class MFAApiCodeRequest
    {
        [JsonPropertyName("AENC")]
        public string Enc { get; set; }

        [JsonPropertyName("APhoneNumber")]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string? PhoneNumber { get; set; }

        [JsonPropertyName("AEmail")]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string? Email { get; set; }

        [JsonPropertyName("AValidHours")]
        public decimal ValidHours { get; set; }

        [JsonPropertyName("ATokenLength")]
        public int TokenLength { get; set; }

        [JsonPropertyName("Destination")]
        public string Destination { get; set; }
    }

    public class MFAApiCodeDestination
    {
        public const string Email = "email";
        public const string SMS = "sms";
        public const string Viber = "viber";
    }
}
