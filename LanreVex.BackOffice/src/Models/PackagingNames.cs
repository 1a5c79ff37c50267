/*
 * Six packaging category names; apart from METAL, each constant name differs from its uppercase
 * string value, so code must compare against the values.
 */
namespace LanreVex.BackOffice.Models
{
    public static class PackagingNames
    {
        public const string CARDBOARD = "KARTON";
        public const string PLASTIC = "PLASTIKA";
        public const string GLASS = "STEKLO";
        public const string METAL = "METAL";
        public const string WOOD = "LES";
        public const string OTHER = "DRUGO";
    }
}
