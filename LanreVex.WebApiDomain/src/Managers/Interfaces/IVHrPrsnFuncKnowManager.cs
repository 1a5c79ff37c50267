using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Current employee education; Get returns a deferred query even though it takes a paging
    /// request.
    /// </summary>
    public interface IVHrPrsnFuncKnowManager
    {
        /// <summary>
        /// Retrieves paginated employee current education
        /// </summary>
        /// <param name="pagedRequest">Education list request</param>
        /// <returns>List of VHrPrsnFuncKnow</returns>
        IQueryable<VHrPrsnFuncKnow> Get(EducationPagedRequest pagedRequest);

        /// <summary>
        /// Retrieves employee current education by qId
        /// </summary>
        /// <param name="qId">Education qId</param>
        /// <returns>Education data</returns>
        VHrPrsnFuncKnow GetByQId(int qId);
    }
}
