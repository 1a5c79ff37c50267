/*
 * Contract for TRwComConfiguration settings addressed by name: async add, delete and lookups by
 * name, or by name, document type and text value, an update returning the record directly, and a
 * GetIdentNo string call.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ISettingsComConfigurationManager
    {
        Task<TRwComConfiguration> AddAsync(TRwComConfiguration setting);
        TRwComConfiguration UpdateAsync(TRwComConfiguration setting);
        Task<TRwComConfiguration> DeleteAsync(string name);
        Task<IEnumerable<TRwComConfiguration>> FindByNameAsync(string name);
        Task<TRwComConfiguration> FindByNameAndDocTypeAsync(string name, string docType, string textValue);
        string GetIdentNo(GetIdentNo data);
    }
}
