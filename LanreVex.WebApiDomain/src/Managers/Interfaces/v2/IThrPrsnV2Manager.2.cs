/*
 * GetActiveNoAuth searches THrPrsn rows as a composable query, and GetUinInfo maps a uin string to
 * a PersonUinInfoResponse.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IThrPrsnV2Manager
    {
        IQueryable<THrPrsn> GetActiveNoAuth(string search);

        PersonUinInfoResponse GetUinInfo(string uin);
    }
}
