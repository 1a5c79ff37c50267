/*
 * Process-wide, thread-safe caches hold per-user authorization data, indexed by domain and then by
 * user: granule lists and document-type security lists. Each user entry keeps a timestamp, which
 * is refreshed when its list is assigned or first created lazily. A caller can compare that
 * timestamp with the current time to judge how old the data is. The static dictionary is shared by
 * all requests for the lifetime of the application.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Web;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Authorization
{
    public static class AuthInfoCache
    {
        public static ConcurrentDictionary<string, DomainAuthCache> DomainsCache = new ConcurrentDictionary<string, DomainAuthCache>();

    }

    public class DomainAuthCache
    {
        public string Domain { get; set; }

        /// <summary>
        /// Separate dictionaries let granules and doc-type security be cached and refreshed
        /// independently, each with its own timestamp.
        /// </summary>
        public ConcurrentDictionary<string, UserAuthCacheGranules> UsersCacheGranules = new ConcurrentDictionary<string, UserAuthCacheGranules>();
        public ConcurrentDictionary<string, UserAuthCacheDocTypeSecurity> UsersCacheDocTypeSecurity = new ConcurrentDictionary<string, UserAuthCacheDocTypeSecurity>();
    }
    public class UserAuthCacheGranules
    {
        public string User { get; set; }
        public string Domain { get; set; }

        private List<PaGranule> _Granules;
        public List<PaGranule> Granules {
            get
            {
                // The first read of an unset list creates it empty and also resets the timestamp.
                // Adding to the returned list does not touch the timestamp; only the setter does.
                if (_Granules == null)
                {
                    _Granules = new List<PaGranule>();
                    UserCacheTS = DateTime.Now; 
                }
                return _Granules;
            }
            set
            {
                _Granules = value;
                UserCacheTS = DateTime.Now; // each time we change the value - update timestamp
            }

        }
        /// <summary>
        /// Local time, set at construction and again on every list assignment.
        /// </summary>
        public DateTime UserCacheTS = DateTime.Now;
    }
    public class UserAuthCacheDocTypeSecurity
    {
        public string User { get; set; }
        public string Domain { get; set; }

        /// <summary>
        /// Behaves the same way as the granule list: lazy creation and assignment both update
        /// UserCacheTS.
        /// </summary>
        private List<DocTypeSecurityModel> _DocTypeSecurity;
        public List<DocTypeSecurityModel> DocTypeSecurity {
            get
            {
                if (_DocTypeSecurity == null)
                {
                    _DocTypeSecurity = new List<DocTypeSecurityModel>();
                    UserCacheTS = DateTime.Now;
                }
                return _DocTypeSecurity;
            }
            set
            {
                _DocTypeSecurity = value;
                UserCacheTS = DateTime.Now; // each time we change the value - update timestamp
            }

        }
        public DateTime UserCacheTS = DateTime.Now;
    }
}
