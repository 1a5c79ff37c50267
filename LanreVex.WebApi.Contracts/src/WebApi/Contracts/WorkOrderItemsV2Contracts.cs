using System;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Materials issue of a work order, as WorkOrderItemsV2Manager passes it to pRW_WOMaterialsPrepWrite
    /// and pRW_WOItemsSEPrepWrite.
    /// </summary>
    public class WoExMaterialsConfirm
    {
        public string AcKey { get; set; }
        public DateTime? Date { get; set; }
        public string MaterialsDataJson { get; set; }
        public string CustomDataJson { get; set; }
    }

    /// <summary>
    /// Operations work of a work order, as WorkOrderItemsV2Manager passes it to pRW_WOOperationsPrepWrite
    /// and pRW_WOItemsSEPrepWrite.
    /// </summary>
    public class WoExOperationsConfirm
    {
        public string AcKey { get; set; }
        public DateTime? Date { get; set; }
        public string OperationData { get; set; }
        public string ScrapRepairData { get; set; }
        public string HoldUpData { get; set; }
        public string MaterialsData { get; set; }
        public string CustomDataJson { get; set; }
        public bool ConfirmWork { get; set; }
        public bool ConfirmMaterials { get; set; }
        public bool ConfirmReceiving { get; set; }
    }

    /// <summary>
    /// A material or operation to add to a work order.
    /// </summary>
    public class WorkOrderItemsCreate
    {
        public string AcKey { get; set; }
        public int No { get; set; }
        public string Ident { get; set; }
        public decimal PlanQty { get; set; }
        public decimal Qty1 { get; set; }
        public decimal Qty3 { get; set; }
        public string ResursID { get; set; }
    }

    /// <summary>
    /// The ident's defaults, the output parameters of pHF_GetIdentDefaults under their names.
    /// </summary>
    public class WorkOrderItemsDefaults
    {
        public string cIdent { get; set; }
        public string cType { get; set; }
        public byte nPrStVariantSubLvl { get; set; }
        public double nPrStQty1 { get; set; }
        public double nPrStBatch { get; set; }
        public int nPrStQtyBase { get; set; }
        public string cPrStUM { get; set; }
        public string cPrStScrapIdent { get; set; }
        public double nPrStScrapPrc { get; set; }
        public double nPrStWastePrc { get; set; }
        public string cPrStQtyFormula { get; set; }
        public double nPrStQty2 { get; set; }
        public string cPrStUMTime { get; set; }
        public double nPrStQty3 { get; set; }
        public int nPrStQtyBase3 { get; set; }
        public string cPrStUM3 { get; set; }
        public string cPrStResursID { get; set; }
        public string cPrStIncomeGrp { get; set; }
        public double nPrStNoOfWrk { get; set; }
        public string cPrStOperationType { get; set; }
        public string cPrStDelayType { get; set; }
        public double nPrStDelayQty { get; set; }
        public string cPrStC1 { get; set; }
        public string cPrStC2 { get; set; }
        public string cPrStC3 { get; set; }
        public string cPrStC4 { get; set; }
        public double nPrStC5 { get; set; }
        public double nPrStC6 { get; set; }
        public double nPrStC7 { get; set; }
        public string cPrStC8 { get; set; }
        public string cPrStETAdditive { get; set; }
    }
}
