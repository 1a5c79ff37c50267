using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Inspect settings, each keyed by subject and performer.
    /// </summary>
    public interface ITHrSetInspectManager
    {
        /// <summary>
        /// Returns a deferred query of all inspects.
        /// </summary>
        IQueryable<THrSetInspect> GetAll();

        /// <summary>
        /// Get inspects by performer
        /// </summary>
        /// <param name="performer">Performer</param>
        /// <returns>Safety of works</returns>
        IQueryable<THrSetInspect> GetByPerformer(string performer);

        /// <summary>
        /// Create inspect
        /// </summary>
        /// <param name="model">Inspect</param>
        /// <returns>Safety of work</returns>
        THrSetInspect Create(THrSetInspect model);

        /// <summary>
        /// Get inspect by Qid
        /// </summary>
        /// <param name="id">Inspect id</param>
        /// <returns>Safety of work</returns>
        THrSetInspect GetById(int id);

        /// <summary>
        /// Delete inspect
        /// </summary>
        /// <param name="model">Inspect</param>
        /// <returns>Delete success status</returns>
        bool Delete(THrSetInspect model);

        /// <summary>
        /// Get inspect by subject and performer
        /// </summary>
        /// <param name="funcKnow">Subject</param>
        /// <param name="performer">Performer</param>
        /// <returns>Safety of work</returns>
        THrSetInspect GetSubjectInspect(string funcKnow, string performer);

        /// <summary>
        /// Update inspect
        /// </summary>
        /// <param name="model">Inspect</param>
        /// <param name="existingSafetyOfWork">Existing lecture</param>
        /// <returns>Safety of work</returns>
        THrSetInspect Update(THrSetInspect model, THrSetInspect existingSafetyOfWork);
    }
}
