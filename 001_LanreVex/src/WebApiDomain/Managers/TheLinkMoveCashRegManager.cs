/*
 * Reads cash-register link rows straight from the context rather than through BaseManager.
 * GetByLnkKey runs the query at once and returns every row whose Aclnkkey equals the key, or an
 * empty list.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using Microsoft.EntityFrameworkCore;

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
            return _context.THeLinkMoveCashReg.Where(x => x.Aclnkkey == acLnkKey).ToList();
        }
    }
}
