/*
 * Returns TPaSetDocTypeText rows as an IQueryable with no parameters, leaving filtering and
 * materialization to the caller.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaSetDocTypeTextManager
    {
        IQueryable<TPaSetDocTypeText> Get();
    }
}
