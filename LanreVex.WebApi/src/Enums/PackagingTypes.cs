/*
 * Packaging material labels as string constants. Most values differ from their English member
 * names, so compare against the constants.
 */
namespace LanreVex.WebApi.Enums
{
    public class PackagingTypes
    {
        public const string Cardboard = "Karton";
        public const string Metal = "Metal";
        public const string Wood = "Les";
        public const string Glass = "Steklo";
        public const string Plastic = "Plastika";
        public const string Other = "Drugo";
    }
}
