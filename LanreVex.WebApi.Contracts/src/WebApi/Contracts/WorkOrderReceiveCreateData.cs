/*
 * Carries the input for receiving produced goods against a work order, with warehouse, department
 * and cost driver alongside the produced, waste, scrap and repair quantities.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class WorkOrderReceiveCreateData
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string Ident { get; set; }
        public string DocType { get; set; }
        public string UM { get; set; }
        public string WareHouse { get; set; }
        public string Dept { get; set; }
        public string CostDrv { get; set; }
        /// <summary>
        /// Nullable, so a request may leave the date out.
        /// </summary>
        public DateTime? Date { get; set; }
        public decimal ProducedQty { get; set; }
        public decimal WasteQty { get; set; }
        public string ScrapIdent { get; set; }
        public decimal ScrapQty { get; set; }
        /// <summary>
        /// Unlike the other quantities this one is a double, so values bound here use binary
        /// floating point rather than decimal.
        /// </summary>
        public double RepairQty { get; set; }
        public bool Finished { get; set; }
        public int QId { get; set; }
    }
}
