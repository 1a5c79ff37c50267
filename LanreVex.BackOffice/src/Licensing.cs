/*
 * Keeps per-domain license registries in a process-wide concurrent dictionary and offers lookups
 * by domain key. Each helper upper-cases the key before the lookup, so an entry is found only when
 * it is stored under an upper-case key. Counting and removal are handed to the DomainLicense
 * found.
 */
using System;
using System.Collections.Concurrent;

namespace LanreVex.BackOffice
{
    public class License
    {
        public string userName;
        public DateTime timestamp;
        public Boolean isHostAd;
    }

    public static class Licensing
    {
        public static ConcurrentDictionary<string, DomainLicense> DomainLicenses = new ConcurrentDictionary<string, DomainLicense>();

        /// <summary>
        /// Returning -1 for an empty or unknown key lets callers tell a missing domain from a
        /// domain with zero licenses.
        /// </summary>
        public static int LicCount(string key)
        {
            if (!string.IsNullOrEmpty(key) && DomainLicenses.TryGetValue(key.ToUpper(), out DomainLicense tmp))
            {
                return tmp.LicCount();
            }
            return -1;

        }

        public static void RemoveLic(string domaine, string lic)
        {
            // An unknown domain is ignored without error.
            if (DomainLicenses.TryGetValue(domaine.ToUpper(), out DomainLicense tmp))
            {
                tmp.RemoveLic(lic);
            }
        }


        public static int LicTotal(string key)
        {
            if (!string.IsNullOrEmpty(key) && DomainLicenses.TryGetValue(key.ToUpper(), out DomainLicense tmp))
            {
                return tmp.LicTotal();
            }
            return -1;
        }


        public static DomainLicense DomainLicences(string key)
        {
            if (!string.IsNullOrEmpty(key) && DomainLicenses.TryGetValue(key.ToUpper(), out DomainLicense tmp))
            {
                return tmp;
            }
            return null;
        }


    }
}
