/*
 * Describes one operation line of a work order for a create or edit form, with localized labels.
 * It shares most fields with the material line but has no scrap or waste amounts. Its totals are
 * the planned and done amounts scaled by ParentQty. It also carries two lists for the operation:
 * the resources booked on it and the work reported by workers. Finished maps to the "Y"/"N" value
 * in IssueFinished.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using LanreVex.Base.LocalizedResources;

using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
    /// <summary>
    /// The required members are AnNo and the two scheduled times.
    /// </summary>
    public class WorkOrderItemOperationCreateModel
    {
        [Display(Name = "WorkOrder", ResourceType = typeof(EntityForm))]
        public string AcKey { get; set; }

        /// <summary>
        /// A non-nullable int is never null, so this Required attribute on its own cannot fail.
        /// </summary>
        [Required]
        [Display(Name = "Number", ResourceType = typeof(EntityColumn))]
        public int AnNo { get; set; }

        [Display(Name = "Operation", ResourceType = typeof(EntityForm))]
        public string Ident { get; set; }

        [Display(Name = "UnitMeasure", ResourceType = typeof(EntityColumn))]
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

        [Display(Name = "Variant", ResourceType = typeof(EntityColumn))]
        public int Variant { get; set; }

        [Display(Name = "VariantSubLvl", ResourceType = typeof(EntityColumn))]
        public int VariantSubLvl { get; set; }

        [Display(Name = "Qty1OfTheTime", ResourceType = typeof(EntityColumn))]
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
        /// SchedStartTime and SchedEndTime are nullable, so Required rejects a missing value for
        /// either one.
        /// </summary>
        [Required(ErrorMessageResourceName = "ReqField", ErrorMessageResourceType = typeof(Validation))]
        [Display(Name = "SchedStartDate", ResourceType = typeof(EntityColumn))]
        public DateTime? SchedStartTime { get; set; }

        [Required(ErrorMessageResourceName = "ReqField", ErrorMessageResourceType = typeof(Validation))]
        [Display(Name = "SchedEndDate", ResourceType = typeof(EntityColumn))]
        public DateTime? SchedEndTime { get; set; }

        [Display(Name = "IssueFinished", ResourceType = typeof(EntityColumn))]
        public string IssueFinished { get; set; }
        /// <summary>
        /// Only the exact value "Y" reads as true. Setting the property stores "Y" or "N" in
        /// IssueFinished.
        /// </summary>
        public bool Finished { get => IssueFinished == "Y" ? true : false; set => IssueFinished = value ? "Y" : "N"; }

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

        public int QId { get; set; }

        public string AcKeyDisplay { get; set; }

        public string Picture { get; set; }
        /// <summary>
        /// ParentQty scales the per-unit amounts below. If it is not set, it stays 0.
        /// </summary>
        public decimal ParentQty { get; set; }

        /// <summary>
        /// The empty setter ignores posted values, so this total always follows PlanQty and
        /// ParentQty. For example, 1.5 × 4 = 6.
        /// </summary>
        public decimal PlanQtyCalc { get => PlanQty * ParentQty; set { } }
        public decimal QtyCalc { get => Qty * ParentQty; set { } }
        /// <summary>
        /// The result is not clamped. For example, PlanQty 1, Qty 2 and ParentQty 3 give 3 − 6 =
        /// −3.
        /// </summary>
        public decimal RestQtyCalc { get => PlanQtyCalc - QtyCalc; set { } }
        public int WoExDecPlacesMate { get; set; }
        public int WoExDecPlacesOper { get; set; }

        public DateTime? Date { get; set; }

        /// <summary>
        /// A value needs digits and at most four decimals, with no minus sign, or the OnlyDecimal
        /// message is shown.
        /// </summary>
        [RegularExpression(@"^\d+\.?\d{0,4}$", ErrorMessageResourceName = "OnlyDecimal", ErrorMessageResourceType = typeof(Validation))]
        public decimal NewQty { get; set; }

        /// <summary>
        /// These lists are not initialized here, so each stays null until a caller assigns it.
        /// </summary>
        public List<WorkOrderItemResourcesGridData> WoExItemResources { get; set; }

        /// <summary>
        /// Each entry is one booking of worker time and pieces on this operation.
        /// </summary>
        public List<WorkOrderOperWorkCreateModel> WorkersWork { get; set; }

    }
}
