/*
 * Metadata record holding a name, the search, key and result fields, a display value, free entry
 * modes, hidden buttons, its source and SQL text, a dataset name, GDPR fields and a GUID.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WFApi.Contracts
{
    public class GetMetaDataResponse
    {
        public string Name { get; set; }
        public string SearchFields { get; set; }
        public string KeyFields { get; set; }
        public string ResultField { get; set; }
        public string DisplayValue { get; set; }
        public List<string> FreeEntryModes { get; set; }
        public List<string> HiddenButtons { get; set; }
        public string Source { get; set; }
        public string Sql { get; set; }

        public string DatasetName { get; set; }
        public string FieldsGDPR { get; set; }
        public string Guid { get; set; }
    }
}
