/*
 * Grid column filter for inventory fixed assets with a localized document type filter and an item
 * display type.
 */
using LanreVex.BackOffice.Helpers;
using LanreVex_Data.Localizations;
using System.ComponentModel.DataAnnotations;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
    public class InventoryFixedAssetsGridFilterModel : GridColumnFilterModel
    {
        [Display(Name = "DocType", ResourceType = typeof(Localizer.Loc))]
        public string DocType { get; set; }
        /// <summary>
        /// As a non-nullable enum, it takes the enum's zero value when unset.
        /// </summary>
        public InvoiceFilterType ItemsDisplayType {
            get;
            set;
        }
    }
}
