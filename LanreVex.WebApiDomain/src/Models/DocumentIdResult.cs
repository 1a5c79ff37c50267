namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the script Documentation.MapSearchResultToDocumentIdsCommand: a document the full-text
    /// search result names.
    /// </summary>
    public class DocumentIdResult
    {
        public int AnDocumentQid { get; set; }
    }
}
