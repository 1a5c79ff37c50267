/*
 * Lookup row for a document type, with its DocTypeView form and name.
 */
namespace LanreVex.WebApi.Contracts
{
    public class DocumentTypeLookupItems
    {
        public string DocType { get; set; }
        public string DocTypeView { get; set; }
        public string Name { get; set; }
    }
}
