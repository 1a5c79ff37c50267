/*
 * Declares retrieval of a LegalEvents list for the filters carried in an EventListRequest.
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
