/*
 * Grid column filter for a single ident string, labeled from the localized Ident resource.
 */
using LanreVex.BackOffice.Helpers;
using LanreVex_Data.Localizations;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.BackOffice.Models
{
    public class IdentSearchStockFilterModel : GridColumnFilterModel
    {
        [Display(Name = "Ident", ResourceType = typeof(Localizer.Loc))]
        public string Ident { get; set; }
    }
}
