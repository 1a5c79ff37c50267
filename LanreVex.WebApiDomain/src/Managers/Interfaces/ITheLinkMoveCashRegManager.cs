/*
 * Returns every THeLinkMoveCashReg matched by one link key, as a materialized List.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITheLinkMoveCashRegManager
    {
        List<THeLinkMoveCashReg> GetByLnkKey(string acLnkKey);
    }
}
