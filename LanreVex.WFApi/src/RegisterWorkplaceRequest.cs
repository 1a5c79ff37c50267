/*
 * Unlike the cash request, the workplace id here is an int.
 */
namespace LanreVex.WFApi.Contracts
{
    public class RegisterWorkplaceRequest
    {
        public int FiscWorkplaceId { get; set; }
        public int FiscOperatorId { get; set; }        
    }
}
