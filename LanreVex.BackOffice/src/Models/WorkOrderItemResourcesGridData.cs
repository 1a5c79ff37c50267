/*
 * Describes one resource row booked on a work order operation, for display in a grid. Amounts are
 * floats shown with four decimals, and their regex checks, unlike those in the create models,
 * accept a leading minus sign. Remaining is computed as PlanQty − Qty, and Finished maps to the
 * "Y"/"N" value in IssueFinished.
 */
using System;
using System.ComponentModel.DataAnnotations;

using LanreVex.WebApi.Contracts;
using LanreVex.Base.LocalizedResources;

namespace LanreVex.BackOffice.Models
{
    /// <summary>
    /// WorkOrderItemOperationCreateModel holds a list of these rows in WoExItemResources.
    /// </summary>
    public class WorkOrderItemResourcesGridData
    {
        [Display(Name = "RecOfResource", ResourceType = typeof(EntityColumn))]
        public string ResursID { get; set; }

        [Display(Name = "RecOfResourceType", ResourceType = typeof(EntityColumn))]
        public string ResType { get; set; }

        /// <summary>
        /// `\-*` allows any number of leading minus signs, so -2.5 passes and so does --2.5. The
        /// format {0:n4} shows, for example, 1234.5 as 1,234.5000 in an invariant-style culture.
        /// </summary>
        [Display(Name = "PlanQty", ResourceType = typeof(EntityColumn))]
        [RegularExpression(@"^\-*\d+\.?\d{0,4}$", ErrorMessageResourceName = "OnlyDecimal", ErrorMessageResourceType = typeof(Validation))]
        [DisplayFormat(DataFormatString = "{0:n4}")]
        public float PlanQty { get; set; }

        [Display(Name = "Quantity", ResourceType = typeof(EntityColumn))]
        [RegularExpression(@"^\-*\d+\.?\d{0,4}$", ErrorMessageResourceName = "OnlyDecimal", ErrorMessageResourceType = typeof(Validation))]
        [DisplayFormat(DataFormatString = "{0:n4}")]
        public float Qty { get; set; }

        [Display(Name = "Shift", ResourceType = typeof(EntityColumn))]
        public int Shift { get; set; }

        /// <summary>
        /// The four date properties are non-nullable, so a row that never has them set holds
        /// DateTime.MinValue rather than null.
        /// </summary>
        [Display(Name = "SchedStartDate", ResourceType = typeof(EntityColumn))]
        [DataType(DataType.DateTime)]
        public DateTime SchedStartDate { get; set; }

        [Display(Name = "SchedEndDate", ResourceType = typeof(EntityColumn))]
        [DataType(DataType.DateTime)]
        public DateTime SchedEndDate { get; set; }

        [Display(Name = "StartDate", ResourceType = typeof(EntityColumn))]
        [DataType(DataType.DateTime)]
        public DateTime StartDate { get; set; }

        [Display(Name = "EndDate", ResourceType = typeof(EntityColumn))]
        [DataType(DataType.DateTime)]
        public DateTime EndDate { get; set; }

        [Display(Name = "FieldNA", ResourceType = typeof(EntityColumn))]
        [RegularExpression(@"^\-*\d+\.?\d{0,4}$", ErrorMessageResourceName = "OnlyDecimal", ErrorMessageResourceType = typeof(Validation))]
        [DisplayFormat(DataFormatString = "{0:n4}")]
        public float Qty1 { get; set; }

        [Display(Name = "FieldNB", ResourceType = typeof(EntityColumn))]
        [RegularExpression(@"^\-*\d+\.?\d{0,4}$", ErrorMessageResourceName = "OnlyDecimal", ErrorMessageResourceType = typeof(Validation))]
        [DisplayFormat(DataFormatString = "{0:n4}")]
        public float Qty2 { get; set; }

        [Display(Name = "Batch", ResourceType = typeof(EntityColumn))]
        [RegularExpression(@"^\-*\d+\.?\d{0,4}$", ErrorMessageResourceName = "OnlyDecimal", ErrorMessageResourceType = typeof(Validation))]
        [DisplayFormat(DataFormatString = "{0:n4}")]
        public float Batch { get; set; }

        /// <summary>
        /// NoOfWorkers is a float and has no format or pattern attribute.
        /// </summary>
        [Display(Name = "NumberOfOperators", ResourceType = typeof(EntityColumn))]
        public float NoOfWorkers { get; set; }

        [Display(Name = "Priority", ResourceType = typeof(EntityColumn))]
        public short Priority { get; set; }

        /// <summary>
        /// WOExItemQId is labelled with the same Number key used for AnNo in the other models.
        /// </summary>
        [Display(Name = "Number", ResourceType = typeof(EntityColumn))]
        public int WOExItemQId { get; set; }

        [Display(Name = "ETAdditive", ResourceType = typeof(EntityColumn))]
        public string ETAdditive { get; set; }

        [Display(Name = "PaymentGroup", ResourceType = typeof(EntityColumn))]
        public string IncomeGrp { get; set; }

        [Display(Name = "FormulaQuantity", ResourceType = typeof(EntityColumn))]
        public string QtyFormula { get; set; }

        [DataType(DataType.Text)]
        [Display(Name = "IssueFinished", ResourceType = typeof(EntityColumn))]
        public string IssueFinished { get; set; }
        /// <summary>
        /// Only the exact value "Y" reads as true. Setting the property writes "Y" or "N" into
        /// IssueFinished.
        /// </summary>
        public bool Finished { get => IssueFinished == "Y" ? true : false; set => IssueFinished = value ? "Y" : "N"; }

        /// <summary>
        /// ExecutionPerc is a double, not a float like the quantities, but it uses the same pattern
        /// and four-decimal format.
        /// </summary>
        [Display(Name = "ExecutionPerc", ResourceType = typeof(EntityColumn))]
        [RegularExpression(@"^\-*\d+\.?\d{0,4}$", ErrorMessageResourceName = "OnlyDecimal", ErrorMessageResourceType = typeof(Validation))]
        [DisplayFormat(DataFormatString = "{0:n4}")]
        public double ExecutionPerc { get; set; }

        [Display(Name = "Notes", ResourceType = typeof(EntityColumn))]
        [DataType(DataType.Text)]
        public string Note { get; set; }

        public int QId { get; set; }

        /// <summary>
        /// Nothing in this class reads ParentQty. In particular, Remaining is not scaled by it.
        /// </summary>
        public float ParentQty { get; set; }

        /// <summary>
        /// Remaining is PlanQty − Qty in float arithmetic, not clamped, and its setter drops posted
        /// values. For example, 10 − 2.5 gives 7.5, and 2 − 3 gives −1.
        /// </summary>
        [Display(Name = "Remaining", ResourceType = typeof(EntityColumn))]
        [RegularExpression(@"^\-*\d+\.?\d{0,4}$", ErrorMessageResourceName = "OnlyDecimal", ErrorMessageResourceType = typeof(Validation))]
        [DisplayFormat(DataFormatString = "{0:n4}")]
        public float Remaining { get => PlanQty - Qty; set { } }

        public float UsedQty { get; set; }
    }
}
