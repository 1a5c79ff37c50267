/*
 * Pairs an integer id with a flag that says whether to show it.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class CalendarEntryTypeButton
    {
        public int Id { get; set; }
        public bool Show { get; set; }
    }
}
