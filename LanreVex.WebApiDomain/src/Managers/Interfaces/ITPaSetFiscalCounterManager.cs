/*
 * Reads, updates and deletes TPaSetFiscalCounter records. Get returns a composable IQueryable,
 * Update takes the acting user id and returns a TPaSetFiscalCounter, and Delete is keyed by an
 * integer qId.
 */
using System.Linq;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaSetFiscalCounterManager
    {
        IQueryable<TPaSetFiscalCounter> Get();
        TPaSetFiscalCounter Update(TPaSetFiscalCounter docType, int userId);
        void Delete(int qId);
    }
}
