/*
 * Legislation codes, plus a list of name and value pairs for them.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.Enums
{
    public static class Legislation
    {
        public const string BA = "BA";
        public const string RS = "RR";
        public const string BD = "BD";

        /// <summary>
        /// The RS pair uses nameof, so its key is "RS" while its value is "RR". The other two pairs
        /// repeat the code as both key and value.
        /// </summary>
        public static List<KeyValuePair<string, string>> Legislations = new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>(BA,BA),
            new KeyValuePair<string, string>(nameof(RS),RS),
            new KeyValuePair<string, string>(BD,BD)
        };
    }
}
