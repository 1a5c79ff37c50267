/*
 * Two-letter short codes; each constant's value equals its own name.
 */
namespace LanreVex.WebApi.Enums
{
    public class LanguageShortTypes
    {
        public const string AT = "AT"; // Austrija
        public const string CG = "CG"; // Crna Gora
        public const string EU = "EU"; // Eno-Unija
        public const string KO = "KO"; // Kosovo
    }
}
