/*
 * CRUD for THeSetSubj keyed by a string id, plus IQueryable searches that narrow subjects by a
 * term. Create returns the entity, Update returns a string and Delete a bool, so callers handle
 * three result shapes.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITheSubjectManager
    {
        THeSetSubj GetById(string id);

        THeSetSubj Create(THeSetSubj model);

        string Update(THeSetSubj model, int userId);

        bool Delete(string id);

        IQueryable<THeSetSubj> Get();
        IQueryable<THeSetSubj> GetWarehousesSubjects(string searchTerm);
        IQueryable<THeSetSubj> GetEducationPerformers(string searchTerm);
    }
}
