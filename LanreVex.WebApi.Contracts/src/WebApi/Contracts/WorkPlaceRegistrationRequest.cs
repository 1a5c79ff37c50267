/*
 * Carries a single WorkPlaceId string for a work place registration request.
 */
namespace LanreVex.WebApi.Contracts
{
    public class WorkPlaceRegistrationRequest
    {
        public string WorkPlaceId { get; set; }
    }
}
