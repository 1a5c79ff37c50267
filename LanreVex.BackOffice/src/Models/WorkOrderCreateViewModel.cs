/*
 * Holds the header fields of a work order for the create form, with localized labels and
 * validation taken from the Validation, EntityForm and EntityColumn resource classes. Most members
 * are plain data carried between the form and the rest of the program. A few members are computed
 * from others rather than stored. Finished reads and writes the "Y"/"N" flag kept in
 * ReceiveFinished, and RestQty, RestScrapQty and RestWasteQty derive the remaining planned amounts
 * from the planned and done quantities, never going below zero.
 */
using System;
using System.ComponentModel.DataAnnotations;

using LanreVex.Base.LocalizedResources;

namespace LanreVex.BackOffice.Models
{
    /// <summary>
    /// Each Display attribute looks up its label by key in a resource class, so the on-screen text
    /// comes from the resource entry and not from the property name.
    /// </summary>
    public class WorkOrderCreateViewModel
    {
        /// <summary>
        /// AcKey is required and uses the localized ReqField message, while AcKeyDisplay below has
        /// no Required attribute.
        /// </summary>
        [Required(ErrorMessageResourceName = "ReqField", ErrorMessageResourceType = typeof(Validation))]
        [Display(Name = "WorkOrder", ResourceType = typeof(EntityForm))]
        public string AcKey { get; set; }

        [Display(Name = "WorkOrder", ResourceType = typeof(EntityForm))]
        public string AcKeyDisplay { get; set; }

        /// <summary>
        /// The Required attribute only rejects null, and a boxed int is never null, so this
        /// attribute alone cannot fail for AnNo.
        /// </summary>
        [Required]
        [Display(Name = "Number", ResourceType = typeof(EntityColumn))]
        public int AnNo { get; set; }

        [Display(Name = "DocType", ResourceType = typeof(EntityColumn))]
        public string DocType { get; set; }

        /// <summary>
        /// Date is nullable and has no Required attribute, so the form may leave it empty.
        /// </summary>
        [Display(Name = "Date", ResourceType = typeof(EntityColumn))]
        public DateTime? Date { get; set; }

        [Display(Name = "Consignee", ResourceType = typeof(EntityColumn))]
        public string Consignee { get; set; }

        [Required(ErrorMessageResourceName = "ReqField", ErrorMessageResourceType = typeof(Validation))]
        [Display(Name = "Item", ResourceType = typeof(EntityForm))]
        public string Ident { get; set; }

        [Required(ErrorMessageResourceName = "ReqField", ErrorMessageResourceType = typeof(Validation))]
        [Display(Name = "UnitMeasure", ResourceType = typeof(EntityColumn))]
        public string UM { get; set; }

        /// <summary>
        /// RegularExpressionAttribute matches the value's string form: digits, an optional dot,
        /// then at most four decimals, with no sign allowed. For example, 12.5 passes, while
        /// 12.34567 and -1 fail with the OnlyDecimal message.
        /// </summary>
        [Display(Name = "PlanQty", ResourceType = typeof(EntityColumn))]
        [RegularExpression(@"^\d+\.?\d{0,4}$", ErrorMessageResourceName = "OnlyDecimal", ErrorMessageResourceType = typeof(Validation))]
        public decimal PlanQty { get; set; }

        [Display(Name = "ProducedQty", ResourceType = typeof(EntityColumn))]
        public decimal ProducedQty { get; set; }

        /// <summary>
        /// The type is nullable, so Required can actually fail here when no start time is posted.
        /// The same holds for SchedEndTime below.
        /// </summary>
        [Required(ErrorMessageResourceName = "ReqField", ErrorMessageResourceType = typeof(Validation))]
        [Display(Name = "SchedStartDate", ResourceType = typeof(EntityColumn))]
        public DateTime? SchedStartTime { get; set; }

        [Required(ErrorMessageResourceName = "ReqField", ErrorMessageResourceType = typeof(Validation))]
        [Display(Name = "SchedEndDate", ResourceType = typeof(EntityColumn))]
        public DateTime? SchedEndTime { get; set; }

        /// <summary>
        /// Required on a string also rejects an empty string by default, so Status must carry text.
        /// </summary>
        [Required]
        [Display(Name = "Status", ResourceType = typeof(EntityColumn))]
        public string Status { get; set; }

        [Display(Name = "StatusLinkedDocument", ResourceType = typeof(EntityColumn))]
        public string LnkKey { get; set; }

        [Display(Name = "Number", ResourceType = typeof(EntityColumn))]
        public int LnkNo { get; set; }

        [Display(Name = "StatusLinkedDate", ResourceType = typeof(EntityColumn))]
        public DateTime? LnkDate { get; set; }

        [Display(Name = "CreateTime", ResourceType = typeof(EntityColumn))]
        public DateTime? TimeIns { get; set; }

        [Display(Name = "CreateUser", ResourceType = typeof(EntityColumn))]
        public int? UserIns { get; set; }

        [Display(Name = "UpdateTime", ResourceType = typeof(EntityColumn))]
        public DateTime? TimeChg { get; set; }

        [Display(Name = "UpdateUser", ResourceType = typeof(EntityColumn))]
        public int? UserChg { get; set; }

        /// <summary>
        /// Receiver, Dept and the fields after it are optional and have no validation attributes.
        /// </summary>
        [Display(Name = "KeyForField85", ResourceType = typeof(EntityColumn))]
        public string Receiver { get; set; }

        [Display(Name = "ReceiverDepartment", ResourceType = typeof(EntityColumn))]
        public string Dept { get; set; }

        [Display(Name = "ParentWorkOrder", ResourceType = typeof(EntityColumn))]
        public string ParentWO { get; set; }

        [Display(Name = "IdentOfTheScrap", ResourceType = typeof(EntityColumn))]
        public string ScrapIdent { get; set; }

        [Display(Name = "QtyOfTheSeries", ResourceType = typeof(EntityColumn))]
        public decimal QtySeries { get; set; }

        [Display(Name = "PlanWasteQty", ResourceType = typeof(EntityColumn))]
        public decimal PlanWasteQty { get; set; }

        [Display(Name = "RejectQty", ResourceType = typeof(EntityColumn))]
        public decimal WasteQty { get; set; }

        [Display(Name = "Field17", ResourceType = typeof(EntityColumn))]
        public decimal FieldNA { get; set; }

        [Display(Name = "ParentWOQty", ResourceType = typeof(EntityColumn))]
        public decimal ParentWOQty { get; set; }

        [Display(Name = "PlanScrapQty", ResourceType = typeof(EntityColumn))]
        public decimal PlanScrapQty { get; set; }

        [Display(Name = "ScrapQty", ResourceType = typeof(EntityColumn))]
        public decimal ScrapQty { get; set; }

        [Display(Name = "BuyOrderNumber", ResourceType = typeof(EntityColumn))]
        public string BuyOrdID { get; set; }

        [Display(Name = "WorkOrderFinishDate", ResourceType = typeof(EntityColumn))]
        public DateTime? WOFinishDate { get; set; }

        [Display(Name = "ReceiveFinished", ResourceType = typeof(EntityColumn))]
        public string ReceiveFinished { get; set; }

        [Display(Name = "PlanID", ResourceType = typeof(EntityColumn))]
        public string PlanID { get; set; }

        [Display(Name = "FieldWithAlias2", ResourceType = typeof(EntityColumn))]
        public string Name { get; set; }

        [Display(Name = "CostDriver", ResourceType = typeof(EntityColumn))]
        public string CostDrv { get; set; }

        [Display(Name = "CreateFront", ResourceType = typeof(EntityColumn))]
        public string CreateFrom { get; set; }

        [Display(Name = "SerialNumberTransfer", ResourceType = typeof(EntityColumn))]
        public int SNTransfer { get; set; }

        [Display(Name = "ManWorkTime", ResourceType = typeof(EntityColumn))]
        public decimal WorkTime { get; set; }

        [Display(Name = "TotalTime", ResourceType = typeof(EntityColumn))]
        public decimal ThroTime { get; set; }

        [Display(Name = "NodeNo", ResourceType = typeof(EntityColumn))]
        public int LnkPrStNo { get; set; }

        [Display(Name = "WorkOrder", ResourceType = typeof(EntityColumn))]
        public string LnkPrStIdentParent { get; set; }

        [Display(Name = "SubNo", ResourceType = typeof(EntityColumn))]
        public int LnkPrStSubNo { get; set; }

        [Display(Name = "NoWP", ResourceType = typeof(EntityColumn))]
        public int LnkPrStNoParent { get; set; }

        [Display(Name = "Notes", ResourceType = typeof(EntityForm))]
        public string Note { get; set; }

        [Display(Name = "YPType", ResourceType = typeof(EntityColumn))]
        public string ProdVariant { get; set; }

        [Display(Name = "ProductType", ResourceType = typeof(EntityColumn))]
        public string ProdType { get; set; }

        [Display(Name = "RepairQty", ResourceType = typeof(EntityColumn))]
        public double RepairQty { get; set; }

        [Display(Name = "Importance", ResourceType = typeof(EntityColumn))]
        public int Priority { get; set; }

        /// <summary>
        /// These three counts of decimal places are carried with the model. They are not used by
        /// any member of this class.
        /// </summary>
        [Display(Name = "DefaultDecimalPlacesValue", ResourceType = typeof(EntityColumn))]
        public int DefaultDecimalPlacesValue { get; set; }

        [Display(Name = "DefaultDecimalPlacesPrice", ResourceType = typeof(EntityColumn))]
        public int DefaultDecimalPlacesPrice { get; set; }

        [Display(Name = "DefaultDecimalPlacesQuantity", ResourceType = typeof(EntityColumn))]
        public int DefaultDecimalPlacesQuantity { get; set; }

        /// <summary>
        /// Only the exact value "Y" reads as true, so null, "N" or a lowercase "y" all give false.
        /// Setting the property writes "Y" or "N" back into ReceiveFinished.
        /// </summary>
        public bool Finished { get => ReceiveFinished == "Y" ? true : false; set => ReceiveFinished = value ? "Y" : "N"; }

        /// <summary>
        /// The result is clamped at zero. For example, PlanQty 10 and ProducedQty 4 give 6, while
        /// ProducedQty 12 gives 0 instead of -2.
        /// </summary>
        public decimal RestQty { get => PlanQty > ProducedQty ? PlanQty - ProducedQty : 0; }
        /// <summary>
        /// This uses the same clamping as RestQty. For example, PlanScrapQty 3 and ScrapQty 5 give
        /// 0.
        /// </summary>
        public decimal RestScrapQty { get => PlanScrapQty > ScrapQty ? PlanScrapQty - ScrapQty: 0; }
        /// <summary>
        /// This uses the same clamping for waste. For example, PlanWasteQty 8 and WasteQty 2 give
        /// 6.
        /// </summary>
        public decimal RestWasteQty { get => PlanWasteQty > WasteQty ? PlanWasteQty - WasteQty : 0; }

        public string Picture { get; set; }

        public int QId { get; set; }
    }
}
