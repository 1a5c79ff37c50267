/*
 * Query parameters made of a work plan code and an optional start date.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class CalendarEntryTypeGroupParam
    {
        public string WorkPlan { get; set; }
        public DateTime? DateBegin { get; set; }
    }
}
