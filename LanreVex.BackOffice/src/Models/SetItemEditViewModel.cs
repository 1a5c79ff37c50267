/*
 * Holds the editable fields of one set item, plus a small type record. SetItemEditViewModel mixes
 * decimal prices, nullable weight and excise values, string slots Price0 to Price4 and the
 * GenerItemNo group, all as plain auto-properties. SetItemTypeViewModel holds only three strings.
 */
using LanreVex.WebApi.Contracts;
using System;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class SetItemEditViewModel
    {
        public string Id { get; set; }

        public int AnQid { get; set; }

        /// <summary>
        /// RetailPrice, SuppliersPrice, SellingPrice, WSPrice and WSPrice2 are non-nullable
        /// decimals, so an unset price reads as zero and cannot be told apart from a real zero.
        /// </summary>
        public decimal RetailPrice { get; set; }

        public decimal SuppliersPrice { get; set; }

        public decimal SellingPrice { get; set; }

        public decimal WSPrice { get; set; }

        public decimal WSPrice2 { get; set; }

        public string Name { get; set; }

        public string SelectedProductTypeId { get; set; }

        public string SelectedProductType { get; set; }

        public string SelectedProductPrimaryCategoryId { get; set; }

        public string SelectedProductSecondaryCategoryId { get; set; }

        public string SelectedMeasurementUnitId { get; set; }

        public string SelectedTaxGroupId { get; set; }

        public string SelectedTaxGroupIdReceive { get; set; }

        public string Barcode { get; set; }

        public string Code { get; set; }

        public decimal TaxRateNumber { get; set; }

        public decimal TaxRateNumberReceive { get; set; }

        public bool IsArso { get; set; }

        public decimal Stock { get; set; }

        /// <summary>
        /// The weight properties are nullable, so null means no value was given, which is distinct
        /// from a weight of zero.
        /// </summary>
        public decimal? GrossWeight { get; set; }

        public decimal? NetWeight { get; set; }

        public decimal? CardboardWeight { get; set; }

        public decimal? PlasticWeight { get; set; }

        public decimal? GlassWeight { get; set; }

        public decimal? MetalWeight { get; set; }

        public decimal? WoodWeight { get; set; }

        public decimal? OtherWeight { get; set; }

        public string SupplierId { get; set; }

        public string ForSubject { get; set; }

        public string CustTariff { get; set; }

        public string Currency { get; set; }

        public int? PluCode { get; set; }

        public bool IsActive { get; set; }

        /// <summary>
        /// Price0 to Price4 are strings kept apart from the decimal price properties above; nothing
        /// converts between them.
        /// </summary>
        public string Price0 { get; set; }

        public string Price1 { get; set; }

        public string Price2 { get; set; }

        public string Price3 { get; set; }

        public string Price4 { get; set; }

        /// <summary>
        /// GenerItemNoLen and GenerItemNoFieldLen are non-nullable ints here, whereas
        /// SubjectEditData declares its GenerSubjNo length properties as nullable ints.
        /// </summary>
        public int GenerItemNoLen { get; set; }

        public int GenerItemNoFieldLen { get; set; }

        public string GenerItemNoConst { get; set; }

        public string GenerItemNoField { get; set; }

        public string PrstUMTime { get; set; }

        public string ColorCode { get; set; }

        /// <summary>
        /// PrstTime is a nullable double, the only double in this class.
        /// </summary>
        public double? PrstTime { get; set; }

        public bool ShowSeparSaleCalc { get; set; }

        public decimal? Excise { get; set; }

        public decimal? ExciseP { get; set; }

        public IEnumerable<LookupItemResponse> MainColors { get; set; }
    }

    /// <summary>
    /// Three string properties, Id, Name and Type, with no behaviour.
    /// </summary>
    public class SetItemTypeViewModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
    }
}
