/*
 * Searches active THrPrsn rows without any auth parameter and returns a PersonUinInfoResponse for
 * a uin string.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2;

public interface IThrPrsnV2Manager
{
    IQueryable<THrPrsn> GetActiveNoAuth(string search);
    PersonUinInfoResponse GetUinInfo(string uin);
}
