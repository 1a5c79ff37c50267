/*
 * Manages login rows. GetLogins reads through the pPA_LoginsRead stored procedure via SpCall,
 * while lookup, create, update and delete go through the inherited entity set. Writes are only
 * staged in the context and need a later save.
 */
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class LoginsManager :
        BaseManager<TPaLogins>,
        ILoginsManager
    {
        private readonly PantheonDbContext _context;

        public LoginsManager(PantheonDbContext context) : base(context)
        {
            this._context = context;
        }

        /// <summary>
        /// Consulta los StoreProcess pPA_LoginsRead
        /// </summary>
        public IEnumerable<PpaLoginsReadResult>
        GetLogins()
        {
            // Results come from the procedure rather than the entity set, so they are shaped as
            // PpaLoginsReadResult rows.
            return SpCall.WithContext(Context)
                .WithSpName("pPA_LoginsRead")
                .Execute<PpaLoginsReadResult>();
        }

        public TPaLogins
        GetById(
            int AnQid)
        {

            // Returns null when no row has the id.
            return DbEntitySet
                .SingleOrDefault(x => x.AnQid == AnQid);
        }

        public TPaLogins
        Create(
            TPaLogins login)
        {
            return DbEntitySet.Add(login).Entity;
        }

        public TPaLogins
        Update(
            TPaLogins login)
        {
            // Update attaches the entity and marks it modified, even when the context was not
            // tracking it before.
            return DbEntitySet.Update(login).Entity;            
        }

        public void
        Delete(
            int anQid)
        {
            // If no row has this id, SingleOrDefault yields null, and nothing is removed.
            var login = DbEntitySet.SingleOrDefault(
                    x => x.AnQid == anQid);
            if (login == null)
                return;
            DbEntitySet
                .Remove(login);
        }
    }
}
