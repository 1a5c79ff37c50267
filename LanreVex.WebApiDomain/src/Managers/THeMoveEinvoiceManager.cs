/*
 * Creates, updates and looks up e-invoice records attached to moves; changes are only tracked on
 * the context and nothing is saved here.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeMoveEinvoiceManager : BaseManager<THeMoveEinvoice>, ITHeMoveEinvoiceManager
    {

        public THeMoveEinvoiceManager(PantheonDbContext context) : base(context) 
        { }

        void ITHeMoveEinvoiceManager.Update(THeMoveEinvoice move, int userId)
        {
            // Update stamps the change time in UTC and the changing user before tracking the
            // entity.
            move.AdTimeChg = DateTime.UtcNow;
            move.AnUserChg = userId;
            // AnQid is excluded from the generated update, so its stored value stays unchanged.
            DbEntitySet.Update(move).Property(x => x.AnQid).IsModified = false;
        }

        THeMoveEinvoice ITHeMoveEinvoiceManager.Create(THeMoveEinvoice move)
        {
            return DbEntitySet.Add(move).Entity;
        }

        THeMoveEinvoice ITHeMoveEinvoiceManager.GetByMoveQid(int anQid)
        {
            // Returns null when no record belongs to the given move.
            return DbEntitySet.FirstOrDefault(x => x.AnMoveQid == anQid);
        }
    }
}
