/*
 * Maps one-letter education type codes to their display names in a single static dictionary.
 * Lookups use the default case-sensitive comparer, and the constructor holds no state.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Enums
{
    public class EducationType
    {
        public EducationType()
        {
        }

        public static readonly Dictionary<string, string> Types = new Dictionary<string, string>
        {
            { "F", "Funkcionalna znanja" },
            { "T", "Tečaji" },
            { "U", "Usposabljanja" },
            { "D", "Dodatno izobraževanje" },
            { "Z", "Izpiti" },
            { "N", "Interno izobraževanje" },
            { "S", "Strokovni izpit" },
        };

    }
}
