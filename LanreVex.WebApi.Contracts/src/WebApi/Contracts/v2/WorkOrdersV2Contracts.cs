using System;

namespace LanreVex.WebApi.Contracts.v2
{
    /// <summary>
    /// A work order of the view VHfWoexSetsItems reads, as WorkOrdersV2Manager.Get projects it.
    /// </summary>
    public class WorkOrderDto
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public int AnQid { get; set; }
        public string BuyOrdId { get; set; }
        public string Consignee { get; set; }
        public string CostDrv { get; set; }
        public string CreateFrom { get; set; }
        public decimal? PrcCompleted { get; set; }
        public DateTime? Date { get; set; }
        public string Dept { get; set; }
        public string DocType { get; set; }
        public string DocTypeView { get; set; }
        public DateTime? LnkDate { get; set; }
        public string LnkKey { get; set; }
        public string LnkKeyView { get; set; }
        public int? LnkNo { get; set; }
        public string Ident { get; set; }
        public string PlanId { get; set; }
        public string PlanIdview { get; set; }
        public string Location { get; set; }
        public int? Maintenance { get; set; }
        public string Name { get; set; }
        public int? No { get; set; }
        public string Note { get; set; }
        public string ServicedItemName { get; set; }
        public string ServicedItem { get; set; }
        public string ServicedItemStatus { get; set; }
        public int ServicedItemType { get; set; }
        public DateTime? SchedStartTime { get; set; }
        public DateTime? SchedEndTime { get; set; }
        public string ScrapIdent { get; set; }
        public decimal? ScrapQty { get; set; }
        public string SiCassif { get; set; }
        public string SiClassif2 { get; set; }
        public string SiSerialNo { get; set; }
        public string SiSetOfItem { get; set; }
        public byte? Sntransfer { get; set; }
        public string Status { get; set; }
        public string StatusMf { get; set; }
        public decimal PlanScrapQty { get; set; }
        public decimal PlanWasteQty { get; set; }
        public decimal PlanQty { get; set; }
        public decimal ProducedQty { get; set; }
        public string ParentWo { get; set; }
        public decimal ParentWoQty { get; set; }
        public string ParentWoView { get; set; }
        public byte Priority { get; set; }
        public string ProdVariant { get; set; }
        public string ProdWoType { get; set; }
        public byte? PrStBasic { get; set; }
        public byte? PrStWo { get; set; }
        public decimal? QtySeries { get; set; }
        public string ReceiveFinished { get; set; }
        public string Receiver { get; set; }
        public string Reversal { get; set; }
        public double? ThroTime { get; set; }
        public double? WorkTime { get; set; }
        public string WoType { get; set; }
        public decimal? WasteQty { get; set; }
        public DateTime? WoFinishDate { get; set; }
        public byte? WoUnion { get; set; }
        public string Um { get; set; }
        public string Um1 { get; set; }
        public string VariantName { get; set; }
    }

    /// <summary>
    /// A row of the work order list: its key and the members the list reads (Status is the status
    /// of the production type asked for, the SE or the MF one).
    /// </summary>
    public class WorkOrderListDto
    {
        public string AcKey { get; set; }
        public string Status { get; set; }
        public string Note { get; set; }
    }

    /// <summary>
    /// Receiving of a work order's products, as pRW_WOProdPrepWrite takes it.
    /// </summary>
    public class WoExReceivingConfirm
    {
        public string AcKey { get; set; }
        public DateTime? Date { get; set; }
        public decimal Qty { get; set; }
        public string Warehouse { get; set; }
        public string SideProdDataJson { get; set; }
        public string Dept { get; set; }
        public string CostDrv { get; set; }
        public bool ReceivingFinished { get; set; }
    }

    /// <summary>
    /// A service order to create, as pRW_ServiceOrderCreate takes it.
    /// </summary>
    public class ServiceOrderCreateRequest
    {
        public string Service { get; set; }
        public string DocType { get; set; }
        public string Consignee { get; set; }
        public DateTime? Start { get; set; }
        public DateTime? End { get; set; }
        public string LnkKey { get; set; }
        public int LnkNo { get; set; }
        public DateTime? Date { get; set; }
        public string Receiver { get; set; }
        public string Dept { get; set; }
        public string CostDrv { get; set; }
        public int Priority { get; set; }
        public string Note { get; set; }
        public string BOMType { get; set; }
        public string Location { get; set; }
        public int ServItemQId { get; set; }
        public int ServiceItemType { get; set; }
        public int MaintQId { get; set; }
        public int MaintNameId { get; set; }
    }
}
