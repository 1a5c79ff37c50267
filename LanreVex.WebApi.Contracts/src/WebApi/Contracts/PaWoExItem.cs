/*
 * A line item under a PaWoEx header, holding its own quantities plus lists of resources and work
 * entries. Nine read-only Calc members turn the stored quantities into totals. Six multiply one
 * field by WoEx.PlanQty, and three subtract a done total from a planned one. With WoEx null, all
 * nine read 0, so the header must be attached before these totals mean anything. Their setters are
 * empty, so any value assigned to them, for example by a deserializer, is dropped, and the totals
 * always follow the stored fields.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class PaWoExItem
    {
        public string AcKey { get; set; }

        public string Ident { get; set; }

        public string UM { get; set; }

        public string UM3 { get; set; }

        public string UMTime { get; set; }

        public string QtyFormula { get; set; }

        public string Descr { get; set; }

        public string OperationType { get; set; }

        public string DelayType { get; set; }

        public string RuleID { get; set; }

        public string ScrapIdent { get; set; }

        public string IssueFinished { get; set; }

        public string AutoPrepType { get; set; }

        public string FieldSA { get; set; }

        public string FieldSB { get; set; }

        public string FieldSC { get; set; }

        public string FieldSD { get; set; }

        public string Note { get; set; }

        public string FieldSE { get; set; }

        public string Issuer { get; set; }

        public string KeyView { get; set; }

        public int AnNo { get; set; }

        public byte Variant { get; set; }

        public byte VariantSubLvl { get; set; }

        public int QtyBase3 { get; set; }

        /// <summary>
        /// QtyBase3 and QtyBase are ints, while the other quantities are decimal.
        /// </summary>
        public int QtyBase { get; set; }

        public int Active { get; set; }

        public int QId { get; set; }

        public decimal PlanQty { get; set; }

        public decimal Qty { get; set; }

        public decimal QtySE { get; set; }

        public decimal Price { get; set; }

        public decimal Rebate { get; set; }

        public decimal FieldNAx { get; set; }

        public decimal WasteQtySE { get; set; }

        public decimal WasteQty { get; set; }

        public decimal PlanWasteQty { get; set; }

        public decimal Qty1 { get; set; }

        public decimal Qty3 { get; set; }

        public decimal Batch { get; set; }

        public decimal DelayQty { get; set; }

        public decimal ScrapPrc { get; set; }

        public decimal PlanScrapQty { get; set; }

        public decimal ScrapQty { get; set; }

        public decimal WastePrc { get; set; }

        public decimal FieldNA { get; set; }

        public decimal FieldNB { get; set; }

        public decimal FieldNC { get; set; }

        public decimal PrcValue { get; set; }

        public DateTime? SchedStartTime { get; set; }

        public DateTime? SchedEndTime { get; set; }

        public byte[] Picture { get; set; }

        public DateTime Date { get; set; }

        /// <summary>
        /// WoEx supplies the PlanQty that scales every Calc total below; if it is left null, those
        /// totals read 0.
        /// </summary>
        public PaWoEx WoEx { get; set; }

        public List<PaWoExItemResources> WoExItemResources { get; set; }

        public List<PaWoExItemWork> WoExItemWork { get; set; }

        /// <summary>
        /// WoExItemWorkSE is a single entry kept apart from the WoExItemWork list, and nothing here
        /// copies between them.
        /// </summary>
        public PaWoExItemWork WoExItemWorkSE { get; set; }

        public string ProdType { get; set; }

        public decimal PlanQtyCalc
        {
            // PlanQtyCalc is PlanQty times WoEx.PlanQty: 2 on the item and 5 on the header give
            // 10.
            get { return WoEx == null ? 0 : PlanQty * WoEx.PlanQty; }
            set { }
        }

        public decimal PlanScrapQtyCalc
        {
            get { return WoEx == null ? 0 : PlanScrapQty * WoEx.PlanQty; }
            set { }
        }

        public decimal PlanWasteQtyCalc
        {
            get { return WoEx == null ? 0 : PlanWasteQty * WoEx.PlanQty; }
            set { }
        }

        public decimal QtyCalc
        {
            // QtyCalc scales Qty the same way: Qty 3 with header PlanQty 5 gives 15.
            get { return WoEx == null ? 0 : Qty * WoEx.PlanQty; }
            set { }
        }

        public decimal ScrapQtyCalc
        {
            get { return WoEx == null ? 0 : ScrapQty * WoEx.PlanQty; }
            set { }
        }

        public decimal WasteQtyCalc
        {
            get { return WoEx == null ? 0 : WasteQty * WoEx.PlanQty; }
            set { }
        }

        public decimal RestQtyCalc
        {
            // Unlike PaWoEx.RestQty, this remainder is not clamped. With the numbers above,
            // PlanQtyCalc 10 minus QtyCalc 15 gives -5.
            get { return this.PlanQtyCalc - this.QtyCalc; }
            set { }
        }

        public decimal RestScrapQtyCalc
        {
            // The scrap remainder uses the same unclamped subtraction, so it can also go negative.
            get { return this.PlanScrapQtyCalc - this.ScrapQtyCalc; }
            set { }
        }

        public decimal RestWasteQtyCalc
        {
            // The waste remainder likewise subtracts without a floor.
            get { return this.PlanWasteQtyCalc - this.WasteQtyCalc; }
            set { }
        }

        /// <summary>
        /// WoExDecPlacesMate and WoExDecPlacesOper are plain ints, and no Calc member in this class
        /// rounds with them.
        /// </summary>
        public int WoExDecPlacesMate { get; set; }

        public int WoExDecPlacesOper { get; set; }

        public string Worker { get; set; }

        public int WoExOperRegCount { get; set; }

        public string SerialNo { get; set; }

        public string ScrapSerialNo { get; set; }

        public string DateDue { get; set; }

        public decimal ParentPlanQty { get; set; }

        public string Resurs { get; set; }

        public int CalendarQId { get; set; }
    }
}
