/*
 * Holds one work-order row for a grid. It keeps the raw Status and ProdType and derives
 * StatusDisplay from both through WorkOrderStatus.ToString, and it builds Product by joining Ident
 * and Name. Serviced-item, CostDrv and department fields sit alongside.
 */
using LanreVex.BackOffice.Enums;
using System.Collections.Generic;
using System.Web;

namespace LanreVex.BackOffice.Models
{
    public class WorkOrdersGridData
    {
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public string AcLnkKey { get; set; }
        public string Date { get; set; }
        public string Ident { get; set; }
        public decimal PlanQty { get; set; }
        public decimal ProducedQty { get; set; }
        public string ProdType { get; set; }
        public string Status { get; set; }
        public string StatusDisplay
        {
            get
            {
                return WorkOrderStatus.ToString(this.Status, this.ProdType);
            }
            // The setter discards any value, so StatusDisplay always reflects Status and ProdType.
            // Because the setter exists, code that assigns the property still runs without error.
            set { }
        }
        public string Name { get; set; }
        public string DocType { get; set; }
        public string Receiver { get; set; }
        public string Consignee { get; set; }
        public string Picture { get; set; }
        public string Product
        {
            get
            {
                // A null Ident or Name becomes empty in the concatenation, so the result still
                // contains the " - " separator.
                return Ident + " - " + Name;
            }
        }
        public decimal CompletedPrc { get; set; }
        public int WoExOperRegCount { get; set; }
        public string Address { get; set; }
        public string QId { get; set; }
        public List<string> AcWorkers { get; set; }

        public string ServicedItem { get; set; }
        public string ServicedItemName { get; set; }
        public string ServicedItemStatus { get; set; }
        public int? ServicedItemType { get; set; }
        public string CostDrv { get; set; }
        public string DPKeyList { get; set; }
        public string Dept { get; set; }
        public string VariantName { get; set; }
    }
}
