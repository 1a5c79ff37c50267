/*
 * Filter options for the received-bill list, namely review types and document types; both lists
 * start empty.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2.ReceivedBill
{
    public class ReceivedBillListFiltersDto
    {
        public List<string> ReviewType { get; set; } = new List<string>();
        public List<ValueLabelDto<string>> DocType { get; set; } = new List<ValueLabelDto<string>>();
    }
}
