/*
 * Defines the contract for the post-code search, which returns a deferred query of post codes
 * filtered by search text, country and the user's localization.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using Code = SELTATIX.Contracts.Enums.Localization.Code;

namespace LanreVex.WebApi.Controllers.Poc.Post
{
    public interface IPocPostCodeManager 
    {
        IQueryable<VHeLookPostCode> GetFiltered(string search, string country, Code localization);
    }
}
