/*
 * Plain container for a list of integer ids; List keeps their given order.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class CalendarEntryOrder
    {
        public List<int> Ids { get; set; }
    }
}
