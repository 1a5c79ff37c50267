/*
 * JSON body for checking a submitted code against a phone number; unlike the code request, null
 * fields are still written.
 */
using System.Text.Json.Serialization;

namespace SELTATIX.MFA.Contracts
{
    public class MFAApiVerifyCodeRequest
    {
        [JsonPropertyName("AENC")]
        public string Enc { get; set; }

        [JsonPropertyName("APhoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonPropertyName("ACode")]
        public string Code { get; set; }
    }
}
