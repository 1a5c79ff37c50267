/*
 * Grid column filter for searching idents. It filters by status, quantity, name, code, subject and
 * supplier codes, type, two classifications and two supplier fields, with two boolean switches.
 * Most labels come from localized resources.
 */
using LanreVex.BackOffice.Helpers;
using LanreVex_Data.Localizations;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.BackOffice.Models
{
    public class IdentSearchFilterModel : GridColumnFilterModel
    {
        /// <summary>
        /// Ident has no Display attribute, so any generated label falls back to the property name.
        /// </summary>
        public string Ident { get; set; }
        [Display(ResourceType = typeof(Localizer.Loc), Name = "IdentStatus")]
        public string IdentStatus { get; set; }

        /// <summary>
        /// Quantity is a non-nullable int, so it is zero when no value is bound.
        /// </summary>
        [Display(Name = "StockQuantity", ResourceType = typeof(Localizer.Loc))]
        public int Quantity { get; set; }

        [Display(Name = "Name", ResourceType = typeof(Localizer.Loc))]
        public string Name { get; set; }

        [Display(Name = "Code", ResourceType = typeof(Localizer.Loc))]
        public string Code { get; set; }

        [Display(Name = "IdentSSrchSubjCode", ResourceType = typeof(Localizer.Loc))]
        public string SubjectCode { get; set; }

        [Display(Name = "TitleSsrchType", ResourceType = typeof(Localizer.Loc))]
        public string IdentType { get; set; }

        [Display(Name = "Classification", ResourceType = typeof(Localizer.Loc))]
        public string Classification { get; set; }
        [Display(Name = "IdentSSrchSKl2", ResourceType = typeof(Localizer.Loc))]
        public string SecondaryClassification { get; set; }

        [Display(Name = "SupplIndentSrchCode", ResourceType = typeof(Localizer.Loc))]
        public string SupplierCode { get; set; }

        /// <summary>
        /// PrimarySupplier and Supplier are separate strings, labeled by the resources ending in
        /// SBO1 and SBO2.
        /// </summary>
        [Display(ResourceType = typeof(Localizer.Loc), Name = "SupplIndentSrchSBO1")]
        public string PrimarySupplier { get; set; }
        [Display(ResourceType = typeof(Localizer.Loc), Name = "SupplIndentSrchSBO2")]
        public string Supplier { get; set; }

        /// <summary>
        /// Both bools default to false, so each switch is off unless the request sets it.
        /// </summary>
        [Display(Name = "FindInProdSt", ResourceType = typeof(Localizer.Loc))]
        public bool FindInProdSt { get; set; }

        [Display(Name = "LastDocuments", ResourceType = typeof(Localizer.Loc))]
        public bool FromLastDocuments { get; set; }
    }
}
