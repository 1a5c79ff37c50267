/*
 * Search request: a search text with warehouse, subject and price context strings, one bool, and
 * three further string options, including GetByCode, which is text rather than a bool.
 */
namespace LanreVex.WebApi.Contracts
{
    public class IdentSearch
    {
        public string Search { get; set; }

        public string Warehouse { get; set; }

        public string Subject { get; set; }

        public string SubjectType { get; set; }

        public string SaleType { get; set; }

        public string PriceType { get; set; }

        public bool IsAdvPayFisc { get; set; }

        public string LimitToSubjectId { get; set; }
        public string SpecPayment { get; set; }
        public string GetByCode { get; set; }
    }
}
