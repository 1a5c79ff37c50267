/*
 * Contract returning the single THeSetFillSales record, with no key.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeSetFillSalesManager
{
    THeSetFillSales Get();
}
