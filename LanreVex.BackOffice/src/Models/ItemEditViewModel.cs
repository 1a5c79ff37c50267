/*
 * Editing model for a product record, with DataAnnotations Required checks on most fields.
 * Required rejects only null or empty values, so on the nullable int ids it rejects a missing
 * selection. On the non-nullable decimal and bool members the attribute alone cannot fail, because
 * those always hold a value such as 0 or false.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.BackOffice.Models
{
    public class ItemEditViewModel
    {
        public int Id { get; set; }

        /// <summary>
        /// Name fails Required when it is null, empty or only whitespace.
        /// </summary>
        [Required(ErrorMessage = "Required field.")]
        public string Name { get; set; }

        [Required(ErrorMessage = "Required field.")]
        public int? SelectedProductTypeId { get; set; }

        [Required(ErrorMessage = "Required field.")]
        public int? SelectedProductCategoryId { get; set; }

        [Required(ErrorMessage = "Required field.")]
        public int? SelectedMeasurementUnitId { get; set; }

        public bool IsWhole { get; set; }

        public bool IsWeighted { get; set; }

        [Required(ErrorMessage = "Required field.")]
        public decimal DefaultQuantity { get; set; }

        [Required(ErrorMessage = "Required field.")]
        public int? SelectedTaxId { get; set; }

        [Required(ErrorMessage = "Required field.")]
        public decimal PriceWithTax { get; set; }

        [Required(ErrorMessage = "Required field.")]
        public decimal MinimumStock { get; set; }

        /// <summary>
        /// Barcode and Picture carry no attribute, so null is accepted for both.
        /// </summary>
        public string Barcode { get; set; }

        [Required(ErrorMessage = "Required field.")]
        public bool IsActive { get; set; }

        [Required(ErrorMessage = "Required field.")]
        public bool IsForSale { get; set; }

        public string Picture { get; set; }
    }
}
