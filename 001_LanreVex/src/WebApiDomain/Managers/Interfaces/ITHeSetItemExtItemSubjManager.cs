/*
 * Contract for THeSetItemExtItemSubj links: lookup by Qid, by ident plus subject, or all rows of
 * an ident; delete by Qid; save from a SetItemCode model.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetItemExtItemSubjManager
    {
        THeSetItemExtItemSubj GetByQid(int qId);
        THeSetItemExtItemSubj GetSetItem(string ident, string subject);
        IQueryable<THeSetItemExtItemSubj> GetByIdent(string ident);
        void Delete(int qId);
        void Save(SetItemCode model, int userId);
    }
}
