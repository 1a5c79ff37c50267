/*
 * Names a pay order by its key, together with the status it should move to.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class PayOrderChangeStatus
    {
        public string AcKey { get; set; }
        public string NextStatus { get; set; }
    }
}
