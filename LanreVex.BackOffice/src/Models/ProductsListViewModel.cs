/*
 * Models for the product list page: one grid row per product, and a page model that extends the
 * grid filter with dropdown options, a VAT flag and the import template file name.
 */
using System.Web.Mvc;

namespace LanreVex.BackOffice.Models
{
    /// <summary>
    /// One grid row with names already resolved to text; TaxRate is a preformatted string, while
    /// PriceWithTax stays a decimal.
    /// </summary>
    public class ProductGridItemViewModel
    {
        public int Id { get; set; }

        public string Code { get; set; }

        public string TypeName { get; set; }

        public string Name { get; set; }

        public string CategoryName { get; set; }

        public string MeasurementUnitName { get; set; }

        public string TaxGroupName { get; set; }

        public string TaxRate { get; set; }

        public string ActivityStatus { get; set; }

        public decimal PriceWithTax { get; set; }
    }

    public class ProductsListViewModel : ProductsGridFilterModel
    {
        public SelectList TaxGroups { get; set; }
        public SelectList MeasurementUnits { get; set; }
        public SelectList Types { get; set; }
        public SelectList Categories { get; set; }
        public SelectList ActiveStatuses { get; set; }

        public bool IsVAT { get; set; }
        public string ImportProductsTemplateFileName { get; set; }
    }
}
