/*
 * Specializes the generic codebook response for classification rows and adds a list of
 * classification groups. Each group has marked and default values as strings, a name and an id.
 */
using System.Collections.Generic;

namespace LanreVex.WFApi.Contracts
{
    public class GetImportClassificationResponse : GetImportCodebookDataResponse<ClassificationImport>
    {
        public List<ImportClassificationGroup> TbClassificationGroup { get; set; }
    }

    public class ImportClassificationGroup
    {
        public string AcMarked { get; set; }
        public string AcDefault { get; set; }
        public string AcName { get; set; }
        public string AcID { get; set; }
    }
}
