/*
 * Defines a metadata cache addressed first by domain, then by metadata name, with direct reads and
 * writes, removal per item or per domain, and an async load that calls the factory only on a miss.
 */
using LanreVex.WFApi.Contracts;
using System;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Cache.DocMetaData
{
    public interface IDocMetaDataCache
    {
        void Set(string domain, string metadata, GetMetaDataResponse value, TimeSpan? expiration = null);
        GetMetaDataResponse Get(string domain, string metadata);
        bool TryGet(string domain, string metadata, out GetMetaDataResponse value);

        void Remove(string domain, string metadata);            // obriši jednu stavku
        void RemoveDomain(string domain);                       // obriši cijeli domain cache

        Task<GetMetaDataResponse> GetOrCreateAsync(
            string domain,
            string metadata,
            Func<Task<GetMetaDataResponse>> factory,
            TimeSpan? expiration = null);
    }
}
