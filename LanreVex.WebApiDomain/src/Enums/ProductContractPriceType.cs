/*
 * Keys that name the contract price pages by ident, subject, classification or type.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class ProductContractPriceType
    {
        public const string Ident = "PageCenikIdent";
        public const string Subject = "PageCenikPartner";
        public const string Clasif = "PageCenikKlasif";
        public const string Type = "PageCenikTip";
    }
}
