/*
 * Generic import payload: a typed dataset list plus a list of entries each holding one
 * localization string.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class ImportCodebookData<T>
    {
        public List<T> Dataset { get; set; }
        public List<ImportCodebooksLocaization> Localization { get; set; }
    }

    public class ImportCodebooksLocaization
    {
        public string Localization { get; set; }
    }
}
