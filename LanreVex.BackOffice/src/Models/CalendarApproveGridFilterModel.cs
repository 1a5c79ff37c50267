/*
 * Grid column filter for a calendar approval list, with status, request type and absence type
 * filters whose labels come from localized resources.
 */
using LanreVex_Data.Localizations;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.BackOffice.Models
{
    public class CalendarApproveGridFilterModel : GridColumnFilterModel
    {
        [Display(ResourceType = typeof(Localizer.Loc), Name = "Status")]
        public string Status { get; set; }
        [Display(ResourceType = typeof(Localizer.Loc), Name = "Type")]
        public string RequestType { get; set; }
        [Display(ResourceType = typeof(Localizer.Loc), Name = "AbsenceType")]
        public List<string> AbsenceTypes { get; set; }
        public string DateFormat { get; set; }

        public CalendarApproveGridFilterModel() : base()
        {
            // Any instance starts with Localizer.Loc.DateTime24Format, so a caller that never sets
            // DateFormat still has a value.
            DateFormat = Localizer.Loc.DateTime24Format;
        }
    }
}
