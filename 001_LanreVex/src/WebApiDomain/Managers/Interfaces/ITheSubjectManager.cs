/*
 * Declares create, read, update and delete for THeSetSubj by string id. Update returns a string
 * rather than the entity, and Delete returns a bool.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITheSubjectManager
    {
        THeSetSubj GetById(string id);
        THeSetSubj Create(THeSetSubj model);
        string Update(THeSetSubj model, int userId);
        bool Delete(string id);
    }
}
