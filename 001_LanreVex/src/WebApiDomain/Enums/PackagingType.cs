/*
 * Packaging material labels stored as display words. Sum is an extra label that sits beyond the
 * individual materials.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public class PackagingType
    {
        public const string Cardboard = "Karton"; 
        public const string Metal= "Metal"; 
        public const string Wood= "Les"; 
        public const string Glass = "Steklo"; 
        public const string Plastic = "Plastika";
        public const string Other = "Drugo";
        public const string Sum = "Skupaj";
    }
}
