namespace LanreVex.WebApiDomain.Enums
{
    public static class ProductContractPriceType
    {
        /// <summary>
        /// Names of price list pages, one for each way of setting a contract price.
        /// </summary>
        public const string Ident = "PageCenikIdent"; //Po artiklu
        public const string Subject = "PageCenikPartner"; //Po subjektu
        public const string Clasif = "PageCenikKlasif"; //Po klasifikaciji
        public const string Type = "PageCenikTip"; //Po tipu
    }
}
