/*
 * Returns approval row ids, a flag, and the workflow reply both as a string and as an untyped
 * object.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class CalendarRequestResponse
    {
        public List<int> ApprovalQIds { get; set; }
        public bool IsWFAbsenceExist { get; set; }
        public string WorkflowResponseString { get; set; }
        public object WorkflowResponse { get; set; }
    }
}
