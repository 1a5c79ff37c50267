/*
 * Declares a cache of GetMetaDataResponse values keyed by a domain plus a metadata name, with an
 * optional expiration on writes.
 */
using LanreVex.WFApi.Contracts;
using System;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Cache.DocMetaData
{
    public interface IDocMetaDataCache
    {
        void Set(
            string domain,
            string metadata,
            GetMetaDataResponse value,
            TimeSpan? expiration = null);

        GetMetaDataResponse Get(string domain, string metadata);

        bool TryGet(string domain, string metadata, out GetMetaDataResponse value);

        void Remove(string domain, string metadata);
        void RemoveDomain(string domain);

        /// <summary>
        /// The factory takes no arguments, so the caller must capture the domain and metadata it
        /// needs inside the delegate.
        /// </summary>
        Task<GetMetaDataResponse>
            GetOrCreateAsync(
                string domain,
                string metadata,
                Func<Task<GetMetaDataResponse>> factory,
                TimeSpan? expiration = null);
    }
}
