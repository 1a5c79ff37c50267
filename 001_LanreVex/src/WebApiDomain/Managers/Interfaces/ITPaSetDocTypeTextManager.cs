/*
 * Contract returning a queryable of TPaSetDocTypeText rows for one document type.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaSetDocTypeTextManager
    {
        IQueryable<TPaSetDocTypeText> GetByDocType(string docType);
    }
}
