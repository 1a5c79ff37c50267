using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Education authorization records; single rows are addressed by integer qId, while the
    /// in-progress check works on ac_key values.
    /// </summary>
    public interface IVHrPrsnFuncKnowAuthoManager
    {
        /// <summary>
        /// Retrieves paginated employee education
        /// </summary>
        /// <param name="pagedRequest">Education list request</param>
        /// <returns>List of VHrPrsnFuncKnowAutho</returns>
        IQueryable<VHrPrsnFuncKnowAutho> Get(EducationPagedRequest pagedRequest);

        /// <summary>
        /// Retrieves employee education by qId
        /// </summary>
        /// <param name="qId">Education qId</param>
        /// <returns>Education data</returns>
        VHrPrsnFuncKnowAutho GetByQId(int qId);

        /// <summary>
        /// Retrieves first record from employee education
        /// </summary>
        /// <returns>First employee education</returns>
        VHrPrsnFuncKnowAutho GetFirstRecord();

        /// <summary>
        /// Checks if employee education is in progress based on funcKnow and performer
        /// </summary>
        /// <param name="funcKnow">Education ac_key</param>
        /// <param name="performer">Worker ac_key</param>
        /// <returns>True if the education is in progress, otherwise false</returns>
        bool CheckIfEducationIsInProgress(string funcKnow, string performer);

        /// <summary>
        /// Fetches id of next or previous neighbour
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="isPrevious">True if should get previous record, otherwise next</param>
        /// <returns>Q_Id</returns>
        int? GetNeighbour(int id, bool isPrevious);
    }
}
