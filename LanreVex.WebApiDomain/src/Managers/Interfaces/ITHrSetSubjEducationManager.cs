using LanreVex.WebApiDomain.Models;
namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Education subject settings, built on the base manager.
    /// </summary>
    public interface ITHrSetSubjEducationManager : IBaseManager<THrSetSubjEducation>
    {
        /// <summary>
        /// Create new personnel education question
        /// </summary>
        /// <param name="model">Personnel education question</param>
        /// <returns>Personnel education question</returns>
        THrSetSubjEducation Create(THrSetSubjEducation model);

        /// <summary>
        /// Update existing personnel education question
        /// </summary>
        /// <param name="model">Personnel education question</param>
        /// <returns>Personnel education question</returns>
        THrSetSubjEducation Update(THrSetSubjEducation model, THrSetSubjEducation existingEducation);
        /// <summary>
        /// The result tells whether the subject was removed.
        /// </summary>
        bool Delete(THrSetSubjEducation model);
        /// <summary>
        /// Looks up one subject by its id.
        /// </summary>
        THrSetSubjEducation GetById(int id);
    }
}
