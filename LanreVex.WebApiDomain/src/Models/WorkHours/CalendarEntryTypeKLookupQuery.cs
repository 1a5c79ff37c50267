/*
 * Lookup row pairing an integer id with a set code, a name and an optional absence type string.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApiDomain.Models.WorkHours;

public class CalendarEntryTypeKLookupQuery
{
    public string SetOf { get; set; } = null!;
    public string Name { get; set; } = null!;
    public int QId { get; set; }
    public string AbsenceType { get; set; }
}
