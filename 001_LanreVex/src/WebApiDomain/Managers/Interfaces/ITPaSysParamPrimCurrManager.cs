/*
 * Contract for TPaSysParamPrimCurr: paged listing, and the calculation operation string for a
 * given date.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaSysParamPrimCurrManager
    {
        PagedResult<TPaSysParamPrimCurr> Get(PagedRequest data);
        string GetCalcOperationForDate(DateTime date);
    }
}
