/*
 * Contract returning the THeLinkMoveCashReg rows for a link key as a List.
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
