/*
 * Reports two flags, IsStatusOK and IsException, plus a sequence of string messages in Data.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class EmployeDeleteStatus
    {
        public bool IsStatusOK { get; set; }
        public bool IsException { get; set; }
        public IEnumerable<string> Data { get; set; }
    }
}
