/*
 * Reads THeMove records in several ways: all rows, a query from a v2 TheMoveListRequest, or one
 * record by acKey. It also returns the neighbouring key within a docType and records an invoice
 * print for a userId.
 */
using LanreVex.WebApiDomain.Managers.v2;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface ITHeMoveV2Manager
    {
        IQueryable<THeMove> Get();

        IQueryable<THeMove> Get(TheMoveListRequest data);

        THeMove Get(string acKey);

        string GetNeighbour(string acKey, string docType, bool isPrevious);        

        void AddInvoicePrint(string acKey, int userId);
    }
}
