using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Login records, identified by integer qid.
    /// </summary>
    public interface ILoginsManager
    {
        /// <summary>
        /// Reads logins using procedure PPAWibLogins
        /// </summary>
        /// <returns></returns>
        IEnumerable<PpaLoginsReadResult> GetLogins();

        /// <summary>
        /// Gets login by tpalogins qid
        /// </summary>
        /// <param name="AnQid"></param>
        /// <returns></returns>
        TPaLogins GetById(int AnQid);
        
        /// <summary>
        /// Creates a new login
        /// </summary>
        /// <param name="login"></param>
        TPaLogins Create(TPaLogins login);

        /// <summary>
        /// Updates login
        /// </summary>
        TPaLogins Update(TPaLogins login);

        /// <summary>
        /// Deletes login
        /// </summary>
        /// <param name="anQid"></param>
        void Delete(int anQid);
    }
}
