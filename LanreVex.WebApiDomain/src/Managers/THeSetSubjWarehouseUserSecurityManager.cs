/*
 * Lists the subjects a given user may view as warehouses by joining that user's warehouse security
 * rows to subjects on subject id. Only active subjects with AcStockManage equal to R and a true
 * select permission are kept, sorted by subject code. The query is deferred and runs when the
 * caller enumerates it.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetSubjWarehouseUserSecurityManager : BaseManager<THeSetSubjWarehouseUserSecurity>, ITHeSetSubjWarehouseUserSecurityManager
    {
        #region Constructors

        public THeSetSubjWarehouseUserSecurityManager(PantheonDbContext context) : base(context)
        {
        }

        #endregion

        #region Implementation

        IQueryable<THeSetSubj> ITHeSetSubjWarehouseUserSecurityManager.Get(int userId)
        {
            return
                from warehouseSecurity in DbEntitySet
                join subject in Context.THeSetSubj on warehouseSecurity.AnSubjectId equals subject.AnQid
                where subject.AcStockManage == "R"
                    && subject.AcActive == "T" // subject is active
                    && warehouseSecurity.AnPermissionSelect == true // user has permission to view this subject
                    && warehouseSecurity.AnUserId == userId // for current user
                orderby subject.AcSubject
                select subject;
        }

        #endregion
    }
}
