/*
 * Carries the input for creating a material line on a work order: the item, its quantities, scrap
 * and whether issuing is finished.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class WorkOrderItemMatCreateData
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string Ident { get; set; }
        public string UM { get; set; }
        /// <summary>
        /// Nullable, so a request may leave the date out.
        /// </summary>
        public DateTime? Date { get; set; }
        public decimal Qty { get; set; }
        public decimal WasteQty { get; set; }
        public string ScrapIdent { get; set; }
        public decimal ScrapQty { get; set; }
        public bool IssueFinished { get; set; }
    }
}
