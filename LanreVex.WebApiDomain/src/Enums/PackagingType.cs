/*
 * Names the packaging material categories by their stored text labels. Sum is the label for the
 * total across all categories.
 */
namespace LanreVex.WebApiDomain.Enums
{
   public class PackagingType
    {
        public const string Cardboard = "Karton";
        public const string Metal = "Metal";
        public const string Wood = "Les";
        public const string Glass = "Steklo";
        public const string Plastic = "Plastika";
        public const string Other = "Drugo";
        public const string Sum = "Skupaj";
    }
}
