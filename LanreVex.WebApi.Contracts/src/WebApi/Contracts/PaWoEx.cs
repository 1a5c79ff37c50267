/*
 * A header record with quantities and schedule times. PaWoExItem multiplies its own quantities by
 * this record's PlanQty through its WoEx reference. Most members are plain storage. The logic sits
 * in Finished, a bool view over the ReceiveFinished text flag, and in three read-only remainders
 * that compare a planned quantity with a done quantity and never go below zero.
 */
namespace LanreVex.WebApi.Contracts
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public  class PaWoEx
    {
        public string AcKey { get; set; }
        
        public int AnNo { get; set; }
        
        public string DocType { get; set; }

        public string DocTypeDMS { get; set; }

        public System.DateTime? Date { get; set; }
        
        public string Consignee { get; set; }
        
        public string Ident { get; set; }
        
        public string UM { get; set; }
        
        public decimal PlanQty { get; set; }
        
        public decimal ProducedQty { get; set; }
        
        public System.DateTime? SchedStartTime { get; set; }
        
        public System.DateTime? SchedEndTime { get; set; }
        
        public string Status { get; set; }
        
        public string LnkKey { get; set; }
        
        public int LnkNo { get; set; }
        
        public System.DateTime? LnkDate { get; set; }
        
        public System.DateTime? TimeIns { get; set; }
        
        public Nullable<int> UserIns { get; set; }
        
        public Nullable<System.DateTime> TimeChg { get; set; }
        
        public Nullable<int> UserChg { get; set; }
        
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
        
        public Nullable<System.DateTime> WOFinishDate { get; set; }
        
        public string ReceiveFinished { get; set; }

        /// <summary>
        /// Finished reads true only when ReceiveFinished is exactly "Y". "N", null, "y" or any
        /// other text reads false. A set writes "Y" or "N", so after any assignment the text is
        /// never null.
        /// </summary>
        public bool Finished { get { return ReceiveFinished == "Y" ? true : false; } set { ReceiveFinished = value ? "Y" : "N"; } }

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
        
        /// <summary>
        /// Priority is a byte, so its range is 0 to 255.
        /// </summary>
        public byte Priority { get; set; }
        
        public string KeyView { get; set; }
        
        public byte[] Picture { get; set; }
        
        public int QId { get; set; }
        
        /// <summary>
        /// WoExDecPlacesProd is nullable, unlike the int WoExDecPlacesMate and WoExDecPlacesOper on
        /// PaWoExItem, and no rounding here uses it.
        /// </summary>
        public Nullable<int> WoExDecPlacesProd { get; set; }

        /// <summary>
        /// RestQty is clamped at zero: PlanQty 10 and ProducedQty 4 give 6, but ProducedQty 12
        /// gives 0 rather than -2. It has no setter, so it is recomputed on every read and nothing
        /// can assign it.
        /// </summary>
        public decimal RestQty
        {
            get { if (PlanQty > ProducedQty) { return PlanQty - ProducedQty; } else { return 0.0m; } }
        }

        /// <summary>
        /// Same clamp for scrap: PlanScrapQty 3 with ScrapQty 5 gives 0, not -2.
        /// </summary>
        public decimal RestScrapQty
        {
            get { if (PlanScrapQty > ScrapQty) { return PlanScrapQty - ScrapQty; } else { return 0.0m; } }
        }

        /// <summary>
        /// Same clamp for waste, computed from PlanWasteQty and WasteQty.
        /// </summary>
        public decimal RestWasteQty
        {
            get { if (PlanWasteQty > WasteQty) { return PlanWasteQty - WasteQty; } else { return 0.0m; } }
        }

        public string Warehouse { get; set; }

        public string ProdType { get; set; }

        public string ProdWOType { get; set; }

        public Nullable<decimal> PrcCompleted { get; set; }

        public int WoExOperRegCount { get; set; }

        public string SerialNo { get; set; }

        /// <summary>
        /// The other dates here are nullable DateTime values, but DateDue is a string and is not
        /// parsed here.
        /// </summary>
        public string DateDue { get; set; }

        public string Address { get; set; }

        public string PrevAcKey { get; set; }

        public string NextAcKey { get; set; }

        public string StatusDisplay { get; set; }

        public string SerialNoScrapIdent { get; set; }

        public string SerialNoWasteIdent { get; set; }

        public string WasteIdent { get; set; }
    }
}
