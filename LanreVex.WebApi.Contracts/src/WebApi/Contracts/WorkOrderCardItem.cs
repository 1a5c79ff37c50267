/*
 * Card data for one work order. It holds keys and date, ident and name, planned and produced
 * quantities, type and status fields, receiver and consignee, and a picture as bytes. It also
 * carries PrcCompleted, an operation count, assigned workers, serviced item details, cost and
 * department fields, variant and priority.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class WorkOrderCardItem
    {
        public string AcKey { get; set; }
        public string AcLnkKey { get; set; }
        public DateTime? Date { get; set; }
        public string Ident { get; set; }
        public decimal PlanQty { get; set; }
        public decimal ProducedQty { get; set; }
        public string ProdType { get; set; }
        public string ProdWOType { get; set; }
        public string Status { get; set; }
        public string StatusMF { get; set; }
        public string Name { get; set; }
        public string DocType { get; set; }
        public string Receiver { get; set; }
        public string Consignee { get; set; }
        public byte[] Picture { get; set; }
        /// <summary>
        /// PrcCompleted is nullable, so a card without a value holds null rather than 0.
        /// </summary>
        public decimal? PrcCompleted { get; set; }
        public int WoExOperRegCount { get; set; }
        public string Address { get; set; }
        public int QId { get; set; }
        public DateTime? AdTimeIns { get; set; }
        /// <summary>
        /// AcWorkers has no initializer, so it stays null until it is assigned and must be checked
        /// before iterating.
        /// </summary>
        public List<string> AcWorkers { get; set; }
        public string ServicedItem { get; set; }
        public string ServicedItemName { get; set; }
        public string ServicedItemStatus { get; set; }
        public int? ServicedItemType { get; set; }
        public string CostDrv { get; set; }
        public string DPKeyList { get; set; }
        public string Dept { get; set; }
        public string VariantName { get; set; }
        public string Priority { get; set; }
    }
}
