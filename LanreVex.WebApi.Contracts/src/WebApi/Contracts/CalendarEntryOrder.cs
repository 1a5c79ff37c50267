/*
 * Holds a list of integer ids, kept in the order they were given.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class CalendarEntryOrder
    {
        public List<int> Ids { get; set; }
    }
}
