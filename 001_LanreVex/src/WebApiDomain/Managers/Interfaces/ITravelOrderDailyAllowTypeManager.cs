/*
 * Declares lookups over daily allowance type settings: a prefix search, a single match by name,
 * and the amount for a type from a start date.
 */
using System;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Common.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITravelOrderDailyAllowTypeManager : IBaseManager<VHrSetTrvl>
    {
        IQueryable<VHrSetTrvl> Get(string searchTerm);
        VHrSetTrvl GetByDailyAllow(string searchTerm);
        TravelOrderDailyAllowAmount GetDailyAllowAmount(string dailyAllow, DateTime dateTimeFrom);
    }
}
