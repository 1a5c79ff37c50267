/*
 * Product edit form data: nullable selected ids for tax group, type, category and measurement
 * unit, plus price with tax, name, barcode, code, sort order, a flag and optional packaging
 * weights. TaxRateNumber and TaxRate lack DataMember, so DataContractSerializer leaves both out.
 */
using System.Runtime.Serialization;

namespace LanreVex.Contracts.DataContracts
{
    [DataContract()]
    public class ProductEditData
    {
        [DataMember()]
        public int Id { get; set; }

        [DataMember()]
        public int? SelectedTaxGroupId { get; set; }
        [DataMember()]
        public float PriceWithTax { get; set; }
        [DataMember()]
        public string Name { get; set; }
        [DataMember()]
        public int? SelectedProductTypeId { get; set; }
        [DataMember()]
        public int? SelectedProductCategoryId { get; set; }
        [DataMember()]
        public int? SelectedMeasurementUnitId { get; set; }
        [DataMember()]
        public string Barcode { get; set; }
        [DataMember()]
        public string Code { get; set; }
        [DataMember()]
        public int? Sort { get; set; }
        public decimal TaxRateNumber { get; set; }
        /// <summary>
        /// Scales the fraction to a percent and formats it with two decimals in the current
        /// culture. For example, 0.25 gives "25.00%" and 0.095 gives "9.50%".
        /// </summary>
        public string TaxRate => (TaxRateNumber*100).ToString("#0.00") + "%";
        [DataMember()]
        public bool IsArso { get; set; }
        /// <summary>
        /// Each weight is nullable, so an unknown weight stays null instead of zero.
        /// </summary>
        [DataMember()]
        public decimal? GrossWeight { get; set; }
        [DataMember()]
        public decimal? NetWeight { get; set; }
        [DataMember()]
        public decimal? CardboardWeight { get; set; }
        [DataMember()]
        public decimal? PlasticWeight { get; set; }
        [DataMember()]
        public decimal? GlassWeight { get; set; }
        [DataMember()]
        public decimal? MetalWeight { get; set; }
        [DataMember()]
        public decimal? WoodWeight { get; set; }
        [DataMember()]
        public decimal? OtherWeight { get; set; }
    }
}
