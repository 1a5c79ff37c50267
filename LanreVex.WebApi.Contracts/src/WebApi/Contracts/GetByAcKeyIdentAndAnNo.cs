/*
 * A lookup key made of an AcKey, an Ident and an AnNo.
 */
namespace LanreVex.WebApi.Contracts
{
    public class GetByAcKeyIdentAndAnNo
    {
        public string AcKey { get; set; }
        public string Ident { get; set; }
        public int AnNo { get; set; }
    }
}
