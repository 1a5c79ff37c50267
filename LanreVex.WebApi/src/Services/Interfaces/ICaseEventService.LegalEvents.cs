/*
 * Declares one synchronous query that turns an EventListRequest into a LegalEvents result.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface ICaseEventService
    {
        LegalEvents GetEventsList(EventListRequest request);
    }
}
