/*
 * Support user payload that is checked by data annotations and serialized with Newtonsoft.Json;
 * only members with a JsonProperty attribute get snake_case names.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.Contracts.DataContracts
{
    public class SupportUserData
    {
        public int? UserId { get; set; }

        /// <summary>
        /// With AllowEmptyStrings false, Required rejects null, empty and whitespace-only values.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "User uid can not be empty")]
        [Newtonsoft.Json.JsonProperty(PropertyName = "user_uid")]
        public string? UserUid { get; set; }

        /// <summary>
        /// Serial, Name and Email have no JsonProperty, so they keep their property names in JSON.
        /// </summary>
        public string? Serial { get; set; }

        [Required(AllowEmptyStrings = false, ErrorMessage = "Username can not be empty")]
        [Newtonsoft.Json.JsonProperty(PropertyName = "user_name")]
        public string? UserName { get; set; }

        public string? Name { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "middle_name")]
        public string? MiddleName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "last_name")]
        public string? LastName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "shown_name")]
        public string? ShownName { get; set; }

        public string? Email { get; set; }
        /// <summary>
        /// Required, but with no JsonProperty it serializes under its own name, Password.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "Password can not be empty")]
        public string? Password { get; set; }
    }
}
