/*
 * Contract for THeSetProdSt records keyed by ident and anNo: table and view queries, a per-user
 * ProdStTree, lookups, create, update, copying between idents, and deletes.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;
public interface ITHeSetProdStManager
{
    IQueryable<THeSetProdSt> Get();
    IQueryable<VHeSetProdSt> GetView();
    List<ProdStTree> GetProdStTree(string ident, int userId);
    THeSetProdSt GetById(int id);
    THeSetProdSt GetLastForIdent(string ident);
    THeSetProdSt Create(THeSetProdSt model);
    THeSetProdSt Update(THeSetProdSt model, int userId);
    /// <summary>
    /// Copies from identFrom to identTo at anNo, with copyMethod passed as a string.
    /// </summary>
    void CopyPartList(string identFrom, string identTo, int anNo, string copyMethod);
    /// <summary>
    /// Delete works on the whole ident; DeletePosition narrows it to one anNo.
    /// </summary>
    void Delete(string ident);
    void DeletePosition(string ident, int anNo);
}
