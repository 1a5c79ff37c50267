/*
 * Batch of ImportMailboxData rows with an input type and a localization, shaped like the other
 * import requests.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class ImportMailboxesRequest
    {
        public List<ImportMailboxData> CodebookItems { get; set; }
        public int InputType { get; set; }
        public string Localization { get; set; }
    }
}
