/*
 * Four strings in two pairs, billable and non-billable, each with a matching warehouse value.
 */
using System.Web;

namespace LanreVex.WebApi.Contracts
{
    public class DefaultWarehouseResponse
    {
        public string Billable { get; set; }
        public string BillableWarehouse { get; set; }
        public string NonBillable { get; set; }
        public string NonBillableWarehouse { get; set; }
    }
}
