/*
 * Declares one read: the metadata rows of a single classification, given its Qid, as a query
 * callers can filter or project further.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITMnSetClassificationMetaDataManager
    {
        /// <summary>
        /// GetMetaDataByClassificationId
        /// </summary>
        /// <param name="classificationQid">Classification Qid</param>
        /// <returns>MetaData</returns>
        IQueryable<TMnSetClassificationMetaData> GetMetaDataByClassificationId(int classificationQid);
    }
}
