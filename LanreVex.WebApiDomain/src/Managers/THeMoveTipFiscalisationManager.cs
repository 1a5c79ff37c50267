/*
 * Reads, adds, updates and deletes THeMoveTipFiscalisation rows through the DbEntitySet inherited
 * from BaseManager. Most members are explicit interface implementations, so they are callable only
 * through ITHeMoveTipFiscalisationManager. Create and Update only stage changes in the context,
 * while Delete saves at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeMoveTipFiscalisationManager : BaseManager<THeMoveTipFiscalisation>, ITHeMoveTipFiscalisationManager
    {
        public THeMoveTipFiscalisationManager(PantheonDbContext context) : base(context)
        {
        }


        IEnumerable<THeMoveTipFiscalisation> ITHeMoveTipFiscalisationManager.GetByMoveQid(int moveQid)
        {
            return DbEntitySet.Where(x => x.AnMoveQid == moveQid);
        }

        THeMoveTipFiscalisation ITHeMoveTipFiscalisationManager.GetByQid(int qid)
        {
            return DbEntitySet.FirstOrDefault(x => x.AnQid == qid);
        }

        /// <summary>
        /// Marks the entity as added; nothing is written until the context is saved.
        /// </summary>
        THeMoveTipFiscalisation ITHeMoveTipFiscalisationManager.Create(THeMoveTipFiscalisation move)
        {
            return DbEntitySet.Add(move).Entity;
        }

        THeMoveTipFiscalisation ITHeMoveTipFiscalisationManager.Update(THeMoveTipFiscalisation move, int userId)
        {
            move.AdTimeChg = DateTime.UtcNow;
            move.AnUserChg = userId;
            var entity = DbEntitySet.Update(move);
            // Update marks every property modified, so this keeps the key AnQid out of the
            // generated UPDATE.
            entity.Property(x => x.AnQid).IsModified = false;
            return entity.Entity;
        }

        public bool Delete(int id)
        {
            var entity = DbEntitySet.FirstOrDefault(s => s.AnQid == id);
            if (entity != null)
            {
                DbEntitySet.Remove(entity);
                Context.SaveChanges();
            }

            // Returns true whether or not a row with that id existed.
            return true;
        }
    }
}
