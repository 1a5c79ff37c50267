/*
 * Describes one material line of a work order for a create or edit form, with localized labels
 * from the resource classes. Stored quantities are per unit of the parent, and the *Calc members
 * multiply them by ParentQty to get totals for the whole order. The Rest*Calc members then
 * subtract the done totals from the planned totals. NewQty, NewScrapQty and NewWasteQty take newly
 * entered amounts, which are checked against a decimal pattern. ParentQty must be set before any
 * *Calc value is read, or every total comes out as zero.
 */
using System;
using System.ComponentModel.DataAnnotations;

using LanreVex.Base.LocalizedResources;

namespace LanreVex.BackOffice.Models
{
    /// <summary>
    /// Unlike WorkOrderCreateViewModel, the only required members here are AnNo and the two
    /// scheduled times.
    /// </summary>
    public class WorkOrderItemMaterialCreateModel
    {
        [Display(Name = "WorkOrder", ResourceType = typeof(EntityForm))]
        public string AcKey { get; set; }

        /// <summary>
        /// The attribute cannot fail for a non-nullable int, because the value is never null.
        /// </summary>
        [Required]
        [Display(Name = "Number", ResourceType = typeof(EntityColumn))]
        public int AnNo { get; set; }

        [Display(Name = "Item", ResourceType = typeof(EntityForm))]
        public string Ident { get; set; }

        [Display(Name = "UnitMeasurePieces", ResourceType = typeof(EntityColumn))]
        public string UM { get; set; }

        [Display(Name = "AdditionalUM", ResourceType = typeof(EntityColumn))]
        public string UM3 { get; set; }

        [Display(Name = "TimeUnitMeasure", ResourceType = typeof(EntityColumn))]
        public string UMTime { get; set; }

        [Display(Name = "PlanQty", ResourceType = typeof(EntityColumn))]
        public decimal PlanQty { get; set; }

        [Display(Name = "Qty", ResourceType = typeof(EntityColumn))]
        public decimal Qty { get; set; }

        [Display(Name = "QtySE", ResourceType = typeof(EntityColumn))]
        public decimal QtySE { get; set; }

        [Display(Name = "Field81", ResourceType = typeof(EntityColumn))]
        public decimal FieldNAx { get; set; }

        [Display(Name = "WasteQtySE", ResourceType = typeof(EntityColumn))]
        public decimal WasteQtySE { get; set; }

        [Display(Name = "WasteQty", ResourceType = typeof(EntityColumn))]
        public decimal WasteQty { get; set; }

        [Display(Name = "PlanWasteQty", ResourceType = typeof(EntityColumn))]
        public decimal PlanWasteQty { get; set; }

        [Display(Name = "Variant", ResourceType = typeof(EntityColumn))]
        public int Variant { get; set; }

        [Display(Name = "VariantSubLvl", ResourceType = typeof(EntityColumn))]
        public int VariantSubLvl { get; set; }

        [Display(Name = "Field92", ResourceType = typeof(EntityColumn))]
        public decimal Qty1 { get; set; }

        [Display(Name = "Field93", ResourceType = typeof(EntityColumn))]
        public decimal Qty3 { get; set; }

        [Display(Name = "Field94", ResourceType = typeof(EntityColumn))]
        public decimal Batch { get; set; }

        [Display(Name = "Field95", ResourceType = typeof(EntityColumn))]
        public decimal QtyBase3 { get; set; }

        [Display(Name = "FormulaQuantity", ResourceType = typeof(EntityColumn))]
        public string QtyFormula { get; set; }

        [Display(Name = "Field96", ResourceType = typeof(EntityColumn))]
        public decimal QtyBase { get; set; }

        [Display(Name = "Description", ResourceType = typeof(EntityForm))]
        public string Descr { get; set; }

        [Display(Name = "OperationType", ResourceType = typeof(EntityColumn))]
        public string OperationType { get; set; }

        [Display(Name = "DelayType", ResourceType = typeof(EntityColumn))]
        public string DelayType { get; set; }

        [Display(Name = "DelayQty", ResourceType = typeof(EntityColumn))]
        public decimal DelayQty { get; set; }

        [Display(Name = "RulesID", ResourceType = typeof(EntityColumn))]
        public string RuleID { get; set; }

        [Display(Name = "StockManager", ResourceType = typeof(EntityColumn))]
        public string Issuer { get; set; }

        /// <summary>
        /// The time is nullable, so Required rejects a missing start time. SchedEndTime below works
        /// the same way.
        /// </summary>
        [Required(ErrorMessageResourceName = "ReqField", ErrorMessageResourceType = typeof(Validation))]
        [Display(Name = "SchedStartDate", ResourceType = typeof(EntityColumn))]
        public DateTime? SchedStartTime { get; set; }

        [Required(ErrorMessageResourceName = "ReqField", ErrorMessageResourceType = typeof(Validation))]
        [Display(Name = "SchedEndDate", ResourceType = typeof(EntityColumn))]
        public DateTime? SchedEndTime { get; set; }

        [Display(Name = "IdentOfTheScrap", ResourceType = typeof(EntityColumn))]
        public string ScrapIdent { get; set; }

        [Display(Name = "ScrapPrc", ResourceType = typeof(EntityColumn))]
        public decimal ScrapPrc { get; set; }

        [Display(Name = "PlanScrapQty", ResourceType = typeof(EntityColumn))]
        public decimal PlanScrapQty { get; set; }

        [Display(Name = "ScrapQty", ResourceType = typeof(EntityColumn))]
        public decimal ScrapQty { get; set; }

        [Display(Name = "WastePrc", ResourceType = typeof(EntityColumn))]
        public decimal WastePrc { get; set; }

        /// <summary>
        /// The property name and its resource key differ. The label is looked up under the key
        /// exactly as written.
        /// </summary>
        [Display(Name = "IssIssueFinishedueSta", ResourceType = typeof(EntityColumn))]
        public string IssueFinished { get; set; }

        [Display(Name = "AutoPrepType", ResourceType = typeof(EntityColumn))]
        public string AutoPrepType { get; set; }

        [Display(Name = "Field06", ResourceType = typeof(EntityColumn))]
        public string FieldSA { get; set; }

        [Display(Name = "Field1", ResourceType = typeof(EntityColumn))]
        public string FieldSB { get; set; }

        [Display(Name = "Field2", ResourceType = typeof(EntityColumn))]
        public string FieldSC { get; set; }

        [Display(Name = "Field3", ResourceType = typeof(EntityColumn))]
        public string FieldSD { get; set; }

        [Display(Name = "Field4", ResourceType = typeof(EntityColumn))]
        public decimal FieldNA { get; set; }

        [Display(Name = "Field5", ResourceType = typeof(EntityColumn))]
        public decimal FieldNB { get; set; }

        [Display(Name = "Field6", ResourceType = typeof(EntityColumn))]
        public decimal FieldNC { get; set; }

        [Display(Name = "Notes", ResourceType = typeof(EntityForm))]
        public string Note { get; set; }

        [Display(Name = "Active", ResourceType = typeof(EntityColumn))]
        public int Active { get; set; }

        [Display(Name = "Field20", ResourceType = typeof(EntityColumn))]
        public string FieldSE { get; set; }

        [Display(Name = "PrcValue", ResourceType = typeof(EntityColumn))]
        public decimal PrcValue { get; set; }

        /// <summary>
        /// QId is a string here, whereas the operation and header models use an int.
        /// </summary>
        public string QId { get; set; }

        public string AcKeyDisplay { get; set; }

        public string Picture { get; set; }
        /// <summary>
        /// ParentQty is the multiplier for every *Calc property below. When it is left at its
        /// default of 0, all those totals read 0.
        /// </summary>
        public decimal ParentQty { get; set; }

        /// <summary>
        /// The getter scales the per-unit amount to the order, and the empty setter discards any
        /// posted value. For example, PlanQty 2 and ParentQty 5 give 10.
        /// </summary>
        public decimal PlanQtyCalc { get => PlanQty * ParentQty; set { } }
        public decimal PlanScrapQtyCalc { get => PlanScrapQty * ParentQty; set { } }
        public decimal PlanWasteQtyCalc { get => PlanWasteQty * ParentQty; set { } }
        public decimal QtyCalc { get => Qty * ParentQty; set { } }
        public decimal ScrapQtyCalc { get => ScrapQty * ParentQty; set { } }
        public decimal WasteQtyCalc { get => WasteQty * ParentQty; set { } }
        /// <summary>
        /// These differences are not clamped, unlike RestQty in WorkOrderCreateViewModel. For
        /// example, PlanQty 2, Qty 3 and ParentQty 5 give 10 − 15 = −5.
        /// </summary>
        public decimal RestQtyCalc { get => PlanQtyCalc - QtyCalc; set { } }
        public decimal RestScrapQtyCalc { get => PlanScrapQtyCalc - ScrapQtyCalc; set { } }
        public decimal RestWasteQtyCalc { get => PlanWasteQtyCalc - WasteQtyCalc; set { } }
        /// <summary>
        /// Two decimal-place counts, one for materials and one for operations, carried with the
        /// line. No member of this class reads them.
        /// </summary>
        public int WoExDecPlacesMate { get; set; }
        public int WoExDecPlacesOper { get; set; }

        public DateTime? Date { get; set; }

        /// <summary>
        /// The pattern allows digits with at most four decimals and no sign, so a negative entry
        /// fails with the OnlyDecimal message. The same check applies to NewScrapQty and
        /// NewWasteQty.
        /// </summary>
        [RegularExpression(@"^\d+\.?\d{0,4}$", ErrorMessageResourceName = "OnlyDecimal", ErrorMessageResourceType = typeof(Validation))]
        public decimal NewQty { get; set; }

        [RegularExpression(@"^\d+\.?\d{0,4}$", ErrorMessageResourceName = "OnlyDecimal", ErrorMessageResourceType = typeof(Validation))]
        public decimal NewScrapQty { get; set; }

        [RegularExpression(@"^\d+\.?\d{0,4}$", ErrorMessageResourceName = "OnlyDecimal", ErrorMessageResourceType = typeof(Validation))]
        public decimal NewWasteQty { get; set; }

    }
}
