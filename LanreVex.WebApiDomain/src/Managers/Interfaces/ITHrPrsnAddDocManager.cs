using LanreVex.WebApiDomain.Models;
namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Reads and writes a worker's additional personnel documents.
    /// </summary>
    public interface ITHrPrsnAddDocManager
    {
        /// <summary>
        /// Looks up a single additional document by its Qid.
        /// </summary>
        THrPrsnAddDoc Get(int qId);

        /// <summary>
        /// Add new additional personnel document
        /// </summary>
        /// <param name="thrPrsnAddDoc">Additional personnel document</param>
        /// <returns>Additional personnel document</returns>
        THrPrsnAddDoc Add(THrPrsnAddDoc thrPrsnAddDoc);

        /// <summary>
        /// Update additional personnel document
        /// </summary>
        /// <param name="thrPrsnAddDoc">Additional personnel document</param>
        /// <returns>additional personnel document</returns>
        THrPrsnAddDoc Update(THrPrsnAddDoc thrPrsnAddDoc);

        /// <summary>
        /// Removes the document only when it belongs to the given worker and Qid; the result tells
        /// whether a row was removed.
        /// </summary>
        bool Delete(string worker, int qid);
    }
}
