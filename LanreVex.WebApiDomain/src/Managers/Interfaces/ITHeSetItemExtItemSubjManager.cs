/*
 * Contract for THeSetItemExtItemSubj records: lookup by qId, code, or ident with subject, query by
 * ident, delete, and save from a SetItemCode model with the acting user id.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeSetItemExtItemSubjManager
{
    THeSetItemExtItemSubj GetByQid(int qId);
    THeSetItemExtItemSubj GetByCode(string code);
    THeSetItemExtItemSubj GetSetItem(string ident, string subject);
    IQueryable<THeSetItemExtItemSubj> GetByIdent(string ident);
    void Delete(int qId);
    void Save(SetItemCode model, int userId);
}
