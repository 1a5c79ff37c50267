/*
 * Exposes the document-type text table as one unfiltered, unsorted query.
 */
namespace LanreVex.WebApiDomain.Managers
{
    public class TPaSetDocTypeTextManager : BaseManager<LanreVex.WebApiDomain.Models.TPaSetDocTypeText>, LanreVex.WebApiDomain.Managers.Interfaces.ITPaSetDocTypeTextManager
    {
        public TPaSetDocTypeTextManager(LanreVex.WebApiDomain.Models.PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// This is an explicit interface implementation, so Get can be called only through
        /// ITPaSetDocTypeTextManager.
        /// </summary>
        System.Linq.IQueryable<LanreVex.WebApiDomain.Models.TPaSetDocTypeText> LanreVex.WebApiDomain.Managers.Interfaces.ITPaSetDocTypeTextManager.Get()
        {
            return DbEntitySet;
        }
    }
}
