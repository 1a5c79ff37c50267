/*
 * Lookup row with four string fields, CostDrv among them, and no behavior.
 */
using System.Web;

namespace LanreVex.WebApi.Contracts
{
    public class CostDrvLookupItem
    {
        public string CostDrv { get; set; }
        public string Name { get; set; }
        public string Classif { get; set; }

        public string Status { get; set; }
    }
}
