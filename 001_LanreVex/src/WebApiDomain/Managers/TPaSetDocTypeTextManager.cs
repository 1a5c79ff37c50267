/*
 * Returns the TPaSetDocTypeText rows of one document type as an unexecuted query, reachable only
 * through its interface.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaSetDocTypeTextManager : BaseManager<TPaSetDocTypeText>, ITPaSetDocTypeTextManager
    {
        public TPaSetDocTypeTextManager(PantheonDbContext context) : base(context)
        {
        }

        IQueryable<TPaSetDocTypeText> ITPaSetDocTypeTextManager.GetByDocType(string docType)
        {
            // The filter runs in the database when the caller enumerates the query.
            return DbEntitySet.Where(x => x.AcDocType == docType);
        }
    }
}
