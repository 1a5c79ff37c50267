/*
 * Grid column filter for tax rates with localized Taxes and Status filters.
 */
using LanreVex.BackOffice.Helpers;
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.BackOffice.Models
{
    public class TaxRatesFilterModel : GridColumnFilterModel
    {
        /// <summary>
        /// TaxRateLastUpdate is nullable and has no Display attribute.
        /// </summary>
        public DateTime? TaxRateLastUpdate { get; set; }

        [Display(Name = "Taxes", ResourceType = typeof(LanreVex_Data.Localizations.Localizer.Loc))]
        public string Taxes { get; set; }
        [Display(ResourceType = typeof(LanreVex_Data.Localizations.Localizer.Loc), Name = "Status")]
        public string Status { get; set; }
    }
}
