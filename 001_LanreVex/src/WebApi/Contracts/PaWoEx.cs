/*
 * Represents one work order as a flat set of stored properties plus a few computed ones. Finished
 * is a bool view over the ReceiveFinished text flag: it reads that flag and writes it back, so the
 * two never disagree. RestQty, RestScrapQty and RestWasteQty derive remaining amounts from their
 * planned and done pairs. They have no setters and are recomputed on every read.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaWoEx
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string DocType { get; set; }
        public DateTime? Date { get; set; }
        public string Consignee { get; set; }
        public string Ident { get; set; }
        public string UM { get; set; }
        public decimal PlanQty { get; set; }
        public decimal ProducedQty { get; set; }
        public DateTime? SchedStartTime { get; set; }
        public DateTime? SchedEndTime { get; set; }
        public string Status { get; set; }
        public string LnkKey { get; set; }
        public int LnkNo { get; set; }
        public DateTime? LnkDate { get; set; }
        public DateTime? TimeIns { get; set; }
        public int? UserIns { get; set; }
        public DateTime? TimeChg { get; set; }
        public int? UserChg { get; set; }
        public string Receiver { get; set; }
        public string Dept { get; set; }
        public string StatusMF { get; set; }
        public string ParentWO { get; set; }
        public string ScrapIdent { get; set; }
        public decimal QtySeries { get; set; }
        public decimal PlanWasteQty { get; set; }
        public decimal WasteQty { get; set; }
        public decimal FieldNA { get; set; }
        public decimal ParentWOQty { get; set; }
        public decimal PlanScrapQty { get; set; }
        public decimal ScrapQty { get; set; }
        public string BuyOrdID { get; set; }
        public DateTime? WOFinishDate { get; set; }
        
        public string ReceiveFinished { get; set; }

        /// <summary>
        /// Only the exact text "Y" reads as true; "N", null, lowercase "y" or any other value reads
        /// as false. The setter always writes "Y" or "N", so assigning false replaces a null flag
        /// with "N".
        /// </summary>
        public bool Finished { get {
                if (ReceiveFinished == "Y")
                { return true; }
                else { return false; }
            }
            set
            {
                if (value) { ReceiveFinished = "Y"; }
                else { ReceiveFinished = "N"; }
            }
        }
        public string PlanID { get; set; }
        public string Name { get; set; }
        public string CostDrv { get; set; }
        public string CreateFrom { get; set; }
        public int SNTransfer { get; set; }
        public double WorkTime { get; set; }
        public double ThroTime { get; set; }
        public int LnkPrStNo { get; set; }
        public string LnkPrStIdentParent { get; set; }
        public int LnkPrStSubNo { get; set; }
        public int LnkPrStNoParent { get; set; }
        public string Note { get; set; }
        public string ProdVariant { get; set; }
        public double RepairQty { get; set; }
        public int Priority { get; set; }
        public string KeyView { get; set; }
        /// <summary>
        /// Raw image bytes, null unless assigned.
        /// </summary>
        public Byte[] Picture { get; set; }
        public int QId { get; set; }
        public int? WoExDecPlacesProd { get; set; }
        /// <summary>
        /// Remaining quantity, clamped at zero. For example, PlanQty 100 and ProducedQty 40 give
        /// 60, while ProducedQty 120 gives 0 rather than -20. Equal values also give 0, because the
        /// comparison is strictly greater-than.
        /// </summary>
        public decimal RestQty {
            get {
                if (PlanQty > ProducedQty)
                {
                    return PlanQty - ProducedQty;
                }
                else {
                    return decimal.Zero;
                }

            } }
        /// <summary>
        /// Same clamp for scrap: PlanScrapQty 5 and ScrapQty 2 give 3, and a ScrapQty at or above
        /// plan gives 0.
        /// </summary>
        public decimal RestScrapQty
        {
            get
            {
                if (PlanScrapQty > ScrapQty)
                {
                    return PlanScrapQty - ScrapQty;
                }
                else
                {
                    return decimal.Zero;
                }

            }
        }
        /// <summary>
        /// Same clamp for waste: PlanWasteQty 10 and WasteQty 4 give 6, and an equal or larger
        /// WasteQty yields 0.
        /// </summary>
        public decimal RestWasteQty
        {
            get
            {
                if (PlanWasteQty > WasteQty)
                {
                    return PlanWasteQty - WasteQty;
                }
                else
                {
                    return decimal.Zero;
                }

            }
        }
        public string Warehouse { get; set; }
        public string ProdType { get; set; }
        public Decimal? PrcCompleted { get; set; }
        public int WoExOperRegCount { get; set; }



        public string SerialNo { get; set; }
        /// <summary>
        /// Kept as text rather than DateTime, so no date parsing or validation happens on this
        /// model.
        /// </summary>
        public string DateDue { get; set; }

        public string Address { get; set; }
    }
}
