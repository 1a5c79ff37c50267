/*
 * Gathers what a set item create or edit form needs into one object: the editable item in
 * ProductEditData, option lists as SelectList values, tax groups, price labels, integer settings,
 * and related collections such as price items, codes, MainColors and separate sale prices. It also
 * inherits the members of BaseGridFilterModel. Nothing here fills or checks the data, so every
 * SelectList and collection is null until the code that builds the model assigns it.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Models
{
    public class SetItemCreateViewModel : BaseGridFilterModel
    {
        public string Id { get; set; }

        public SetItemEditViewModel ProductEditData { get; set; }

        public List<PaTax> TaxGroups { get; set; }

        /// <summary>
        /// Each SelectList holds drop-down options and an optional selected value; nothing here
        /// links them to the selected ids stored on ProductEditData.
        /// </summary>
        public SelectList PrimaryCategories { get; set; }

        public SelectList SecondaryCategories { get; set; }

        public bool IsEdit { get; set; }

        public bool IsVATObligee { get; set; }

        public string Type { get; set; }

        public string Column { get; set; }

        public string SerialNo { get; set; }

        public SelectList Types { get; set; }

        public SelectList SnColumns { get; set; }

        public SelectList SetItemSnt { get; set; }

        public SelectList MeasurementUnits { get; set; }

        public SelectList Tariffs { get; set; }

        public string SerialnoDueType { get; set; }

        /// <summary>
        /// MonthDue is nullable, so an unset value is null rather than zero; DateDue is a bool
        /// flag, not a date.
        /// </summary>
        public int? MonthDue { get; set; }

        public bool DateDue { get; set; }

        public string ViewType { get; set; }

        public string Title { get; set; }

        public string SetsItemSrchSubjCode { get; set; }

        public bool ExternalIDControl { get; set; }

        public SelectList SeparSalePriceWarehouses { get; set; }

        public decimal QtySeries { get; set; }

        public decimal WasteQty { get; set; }

        public string Um { get; set; }

        public string DocTypeProd { get; set; }

        public string OrderTransInMF { get; set; }

        public SelectList DocumentTypesProd { get; set; }

        public decimal PrStOptimalQty { get; set; }

        /// <summary>
        /// Price1Text to Price4Text are plain strings; WholesaleCreateFormData carries the same
        /// four properties.
        /// </summary>
        public string Price1Text { get; set; }
        public string Price2Text { get; set; }
        public string Price3Text { get; set; }
        public string Price4Text { get; set; }

        public int PrStDecPlacesQty { get; set; }

        public int PrStDecPlacesProduc { get; set; }

        public int PrStDecPlacesTools { get; set; }

        public IEnumerable<ProductPriceItem> ProductPriceItems { get; set; }

        public IEnumerable<SetItemCode> SetItemCodes { get; set; }

        /// <summary>
        /// MainColors also exists on SetItemEditViewModel; the two properties are separate, and
        /// assigning one leaves the other unchanged.
        /// </summary>
        public IEnumerable<LookupItemResponse> MainColors { get; set; }

        public IEnumerable<ProductSeparSalePriceViewModel> SeparSalePrices { get; set; }

        public List<ReportTreeViewModel> PartListReportTreeViewModel { get; set; }
    }
}
