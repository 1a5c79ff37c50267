/*
 * Returns an error text together with a result list that starts empty rather than null.
 */
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Models
{
    public class DocumentMetaDataLookupResultModel
    {
        public string Error { get; set; }
        public List<DocumentMetaDataResultModel> Results { get; set; } = new List<DocumentMetaDataResultModel>();
    }
}
