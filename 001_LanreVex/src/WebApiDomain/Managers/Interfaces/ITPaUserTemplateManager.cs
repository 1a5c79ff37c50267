/*
 * Contract for TPaUserTemplate rows: query by form name and user id, create one and return it, or
 * remove one.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaUserTemplateManager
    {
        IQueryable<TPaUserTemplate> GetByFormName(string name, int userId);
        TPaUserTemplate Create(TPaUserTemplate model);
        void Remove(TPaUserTemplate model);
    }
}
