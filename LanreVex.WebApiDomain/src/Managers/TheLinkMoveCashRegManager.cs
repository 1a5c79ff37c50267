/*
 * Reads cash-register link rows for a link key directly from the context, without BaseManager.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TheLinkMoveCashRegManager : ITheLinkMoveCashRegManager
    {
        private readonly PantheonDbContext _context;

        public TheLinkMoveCashRegManager(PantheonDbContext context)
        {
            _context = context;
        }

        public List<THeLinkMoveCashReg> GetByLnkKey(string acLnkKey)
        {
            // ToList runs the query at once and returns an empty list when no row matches.
            var result = _context.THeLinkMoveCashReg.Where(x => x.Aclnkkey == acLnkKey).ToList();

            return result;
        }
    }
}
