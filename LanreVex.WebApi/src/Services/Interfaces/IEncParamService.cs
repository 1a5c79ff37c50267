/*
 * Produces one string from a username, a domain and an optional DateTime.
 */
using System;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface IEncParamService
    {
        string GetEncParameter(string username, string domain, DateTime? datetime = null);
    }
}
