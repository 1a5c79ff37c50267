/*
 * Manages e-invoice records through the base entity set. Create and Update only stage changes in
 * the context, and nothing is written until the context is saved.
 */
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeMoveEinvoiceManager : BaseManager<THeMoveEinvoice>, ITHeMoveEinvoiceManager
    {
        public THeMoveEinvoiceManager(PantheonDbContext context) : base(context) { }

        void ITHeMoveEinvoiceManager.Update(THeMoveEinvoice move, int userId)
        {
            move.AdTimeChg = DateTime.UtcNow;
            move.AnUserChg = userId;
            // Update marks every property as modified. AnQid is then excluded so its column is not
            // rewritten, while the UTC change time and user set above are saved.
            base.DbEntitySet.Update(move).Property(x => x.AnQid).IsModified = false;
        }

        THeMoveEinvoice ITHeMoveEinvoiceManager.Create(THeMoveEinvoice move)
        {
            return base.DbEntitySet.Add(move).Entity;
        }

        THeMoveEinvoice ITHeMoveEinvoiceManager.GetByMoveQid(int anQid)
        {
            // Returns null when no record has this move id.
            return base.DbEntitySet.FirstOrDefault(x => x.AnMoveQid == anQid);
        }
    }
}
