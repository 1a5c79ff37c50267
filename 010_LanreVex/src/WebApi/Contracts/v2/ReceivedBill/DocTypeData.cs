using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2.ReceivedBill
{
    /// <summary>
    /// Data of a document type for the received bill form: its statuses.
    /// </summary>
    public class DocTypeData
    {
        public List<ValueLabelDto<string>> DocTypeStatuses { get; set; }
    }
}
