/*
 * Declares storage for TRwComConfiguration settings addressed by name. It supports adding,
 * updating and deleting entries, finding every entry with a name, and finding a single entry
 * matched by name, document type and text value. GetIdentNo returns a string for a GetIdentNo
 * request.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ISettingsComConfigurationManager
    {
        Task<TRwComConfiguration> AddAsync(
            TRwComConfiguration setting);

        TRwComConfiguration UpdateAsync(
            TRwComConfiguration setting);

        Task<TRwComConfiguration> DeleteAsync(
            string name);

        /// <summary>
        /// A name can match several entries, so this returns a collection rather than one record.
        /// </summary>
        Task<IEnumerable<TRwComConfiguration>> FindByNameAsync(
            string name);

        Task<TRwComConfiguration> FindByNameAndDocTypeAsync(
            string name, string docType, string textValue);

        string GetIdentNo(
            GetIdentNo data
        );
         
    }
}
