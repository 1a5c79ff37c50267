using LanreVex.WebApiDomain.Models;
namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Adds, updates and deletes a worker's medical exams.
    /// </summary>
    public interface ITHrPrsnMedExamManager
    {
        /// <summary>
        /// Create new personnel medical exam
        /// </summary>
        /// <param name="entity">Personnel medical exam</param>
        /// <returns>Personnel medical exam</returns>
        THrPrsnMedExam Add(THrPrsnMedExam entity);

        /// <summary>
        /// Update existing personnel medical exam
        /// </summary>
        /// <param name="entity">Personnel medical exam</param>
        /// <returns>Personnel medical exam</returns>
        THrPrsnMedExam Update(THrPrsnMedExam entity);

        /// <summary>
        /// Deletes personnel medical exam
        /// </summary>
        /// <param name="worker">Employee code</param>
        /// <param name="id">Medical exam id</param>
        /// <returns>Is operation successful</returns>
        bool Delete(string worker, int id);
    }
}
