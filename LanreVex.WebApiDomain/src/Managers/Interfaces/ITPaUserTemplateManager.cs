/*
 * Manages TPaUserTemplate records. Templates are read per form name and user as an IQueryable,
 * created from a model, and removed by passing the model itself.
 */
using System.Linq;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaUserTemplateManager
    {
        IQueryable<TPaUserTemplate> GetByFormName(string name, int userId);        
        TPaUserTemplate Create(TPaUserTemplate model);        
        /// <summary>
        /// Takes the whole model rather than an id, so the caller must already hold the
        /// TPaUserTemplate instance.
        /// </summary>
        void Remove(TPaUserTemplate model);        
    }
}
