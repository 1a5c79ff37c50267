/*
 * Two-letter language short codes as string constants, each equal to its name.
 */
namespace LanreVex.WebApi.Enums
{
    public class LanguageShortTypes
    {
        public const string AT = "AT";

        public const string CG = "CG";

        public const string EU = "EU";

        public const string KO = "KO";
    }
}
