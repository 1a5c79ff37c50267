/*
 * Method names supported for a document type. The list has no initializer, so it is null until
 * set.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class DocTypeSupportedMethods
    {
        public List<string> SupportedMethods { get; set; }
    }
}
