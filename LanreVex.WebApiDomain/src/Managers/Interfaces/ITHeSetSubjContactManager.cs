/*
 * Contract for THeSetSubjContact records that extends IBaseManager<THeSetSubjContact>. It adds
 * lookups by id, qId, user name or worker, a query filtered by SELTATIXUserListRequest, language
 * saving, per-subject lists, delete, and license text by qid.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;
public interface ITHeSetSubjContactManager : IBaseManager<THeSetSubjContact>
{
    IQueryable<THeSetSubjContact> Get();
    THeSetSubjContact GetById(int id);
    /// <summary>
    /// Takes a nullable id, unlike GetById.
    /// </summary>
    THeSetSubjContact GetByQId(int? id);
    /// <summary>
    /// Both this and GetByWorker are declared nullable, so callers must handle no match.
    /// </summary>
    THeSetSubjContact? GetByUsername(string userName);
    THeSetSubjContact? GetByWorker(string worker);
    IQueryable<THeSetSubjContact> Get(SELTATIXUserListRequest data);
    void SaveLanguage(int userId, string language);
    IEnumerable<THeSetSubjContact> GetContactsBySubject(string subject);
    bool Delete(string id);
    string GetUserLicenses(int qid);
}
