/*
 * Base request that gives the derived printing requests a logGUID string.
 */
namespace LanreVex.WFApi.Contracts
{
    public class PaasRequest
    {
        public string logGUID { get; set; }
    }
}
