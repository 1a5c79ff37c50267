/*
 * A paged ident search that extends PagedRequest with text filters on ident, status, name, code,
 * type, classifications and suppliers, plus two flags.
 */
namespace LanreVex.WebApi.Contracts
{
    public class IdentSearchPagedRequest : PagedRequest
    {
        public string SearchIdent { get; set; }
        public string IdentStatus { get; set; }
        /// <summary>
        /// Quantity is the only nullable filter value. The two bool flags default to false when
        /// they are not sent.
        /// </summary>
        public int? Quantity { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string SubjectCode { get; set; }
        public string IdentType { get; set; }
        public string Classification { get; set; }
        public string SecondaryClassification { get; set; }
        public string PrimarySupplier { get; set; }
        public string Supplier { get; set; }
        public string SupplierCode { get; set; }
        public bool FindInProdSt { get; set; }
        public bool FromLastDocuments { get; set; }
    }
}
