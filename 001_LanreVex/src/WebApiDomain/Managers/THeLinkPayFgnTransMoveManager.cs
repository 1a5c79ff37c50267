/*
 * Returns type "L" link rows whose link key matches the given key either as passed or as formatted
 * by AcKeyHelper.Format, so both forms of the key match. The sequence is deferred, and the query
 * runs when the caller enumerates it.
 */
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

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
            return base.DbEntitySet.Where(x => (x.Aclnkkey == aclnkkey || x.Aclnkkey == AcKeyHelper.Format(aclnkkey)) && x.Actype=="L");

        }
    }
}
