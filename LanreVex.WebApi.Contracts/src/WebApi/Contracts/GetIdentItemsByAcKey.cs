/*
 * Request of four strings: a key plus subject, subject type and sale type.
 */
namespace LanreVex.WebApi.Contracts
{
    public class GetIdentItemsByAcKey
    {
        public string AcKey { get; set; }

        public string Subject { get; set; }

        public string SubjectType { get; set; }

        public string SaleType { get; set; }
    }
}
