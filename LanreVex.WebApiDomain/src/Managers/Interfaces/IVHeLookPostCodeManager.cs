/*
 * Provides VHeLookPostCode data in several shapes: an unfiltered query, a query shaped by a
 * PagedRequest, a query filtered by an optional search together with a country and a localization
 * Code, a materialized List for lookups, and a single region string resolved from a post code.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using static SELTATIX.Contracts.Enums.Localization;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHeLookPostCodeManager
    {
        IQueryable<VHeLookPostCode> Get();

        IQueryable<VHeLookPostCode> Get(PagedRequest data);

        IQueryable<VHeLookPostCode> GetFiltered(string? search, string country, Code localization);

        List<VHeLookPostCode> GetFilteredLookupItems(string search);

        /// <summary>
        /// The return is nullable, so callers must handle a post code that resolves to no region.
        /// </summary>
        string? GetRegionByPostCode(string post);
    }
}
