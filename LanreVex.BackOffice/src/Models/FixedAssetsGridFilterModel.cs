/*
 * Grid column filter for fixed assets with three string filters labeled from localized resources.
 */
using LanreVex.BackOffice.Helpers;
using LanreVex_Data.Localizations;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Models
{
    public class FixedAssetsGridFilterModel : GridColumnFilterModel
    {
        [Display(ResourceType = typeof(Localizer.Loc), Name = "Status")]
        public string Status { get; set; }

        [Display(ResourceType = typeof(Localizer.Loc), Name = "FixedAssetOrStorage")]
        public string Type { get; set; }

        /// <summary>
        /// The label comes from the InvEquipmentSsifra resource. The named arguments are in a
        /// different order from the other two, which has no effect.
        /// </summary>
        [Display(Name = "InvEquipmentSsifra", ResourceType = typeof(Localizer.Loc))]
        public string Subtype { get; set; }
    }
}
