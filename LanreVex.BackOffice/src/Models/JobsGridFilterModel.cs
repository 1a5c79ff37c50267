/*
 * Grid column filter for jobs that adds one status string, labeled from the localized Status
 * resource.
 */
using LanreVex.BackOffice.Helpers;
using LanreVex_Data.Localizations;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.BackOffice.Models
{
    public class JobsGridFilterModel : GridColumnFilterModel
    {
        [Display(ResourceType = typeof(Localizer.Loc), Name = "Status")]
        public string Status { get; set; }
    }
}
