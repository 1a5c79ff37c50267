/*
 * Generic response with a typed dataset list plus localization rows; the classification and
 * workflow definition responses fix T and add group lists.
 */
using System.Collections.Generic;

namespace LanreVex.WFApi.Contracts
{
    public class GetImportCodebookDataResponse<T>
    {
        public List<T> Dataset { get; set; }
        public List<CodebooksLocaization> TbLocalization { get; set; }
    }

    public class CodebooksLocaization
    {
        public string AcForLocalization { get; set; }
    }
}
