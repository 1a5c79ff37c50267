/*
 * Describes a company database and its runtime: names, versions, language and localization,
 * encoding, a running flag and an error string.
 */
using Newtonsoft.Json;
using System;

namespace LanreVex.WFApi.Contracts
{
    public class CompanyVersionInfoResponse
    {      
        public string PAAS { get; set; }
        public string Copyright { get; set; }
        public string Database { get; set; }
        public string Dbversion { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The JSON key display-name is hyphenated and cannot be a C# identifier, so
        /// Newtonsoft.Json maps it here by name; without the attribute DisplayName stays null on
        /// deserialization.
        /// </summary>
        [JsonProperty(PropertyName = "display-name")]
        public string DisplayName { get; set; }
        public string Error { get; set; }
        public string Guid { get; set; }
        public string Language { get; set; }
        public string Localization { get; set; }
        public string Name { get; set; }
        public string Pantheon { get; set; }
        public bool Running { get; set; }
        public bool Unicode { get; set; }
        public string Enc { get; set; }
    }
}
