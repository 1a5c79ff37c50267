/*
 * Finds foreign payment transaction link rows of type "L" for a given link key, returning them as
 * a lazily evaluated sequence.
 */
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeLinkPayFgnTransMoveManager : BaseManager<THeLinkPayFgnTransMove>, ITHeLinkPayFgnTransMoveManager
    {
        private readonly PantheonDbContext _context;
        public THeLinkPayFgnTransMoveManager(PantheonDbContext context) : base(context) 
        {
            _context = context;
        }

        IEnumerable<THeLinkPayFgnTransMove> ITHeLinkPayFgnTransMoveManager.GetByLnkKey(string aclnkkey)
        {
            return DbEntitySet
                .Where(x => (x.Aclnkkey == aclnkkey || x.Aclnkkey == AcKeyHelper.Format(aclnkkey)) && x.Actype == "L");
        }
    }
}
