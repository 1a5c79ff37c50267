/*
 * Extends the generic codebook import result for Classification items with a list of
 * classification groups; each group carries string flags, a name and an id.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class ImportClassificationResponse : ImportCodebookData<Classification>
    {
        public List<ClassificationGroup> ClassificationGroup { get; set; }
    }

    public class ClassificationGroup
    {
        public string AcMarked { get; set; }

        public string AcDefault { get; set; }

        public string AcName { get; set; }

        public string AcID { get; set; }
    }
}
