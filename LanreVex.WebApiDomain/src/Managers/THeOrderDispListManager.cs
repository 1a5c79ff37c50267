/*
 * Finds one THeOrderDispList row by AcKey through the inherited DbEntitySet, returning the first
 * match or null; callers reach it only through ITHeOrderDispListManager.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeOrderDispListManager : BaseManager<THeOrderDispList>, ITHeOrderDispListManager
    {
        public THeOrderDispListManager(PantheonDbContext context) : base(context)
        {
        }

        THeOrderDispList ITHeOrderDispListManager.GetByAcKey(string acKey)
        {
            return DbEntitySet.FirstOrDefault(x => x.AcKey == acKey);
        }
    }
}
