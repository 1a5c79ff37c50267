/*
 * Returns TPaSysParamPrimCurr rows as an already paged PagedResult rather than an IQueryable. It
 * also maps a DateTime to a string result.
 */
using System;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaSysParamPrimCurrManager
    {
        PagedResult<TPaSysParamPrimCurr> Get(PagedRequest data);

        /// <summary>
        /// Only the DateTime is passed in, so the returned string depends on the date alone.
        /// </summary>
        string GetCalcOperationForDate(DateTime date);
    }
}
