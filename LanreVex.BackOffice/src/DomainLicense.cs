using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace LanreVex.BackOffice
{
    /// <summary>
    /// The licence seats of one domain: the total its primary licence grants and the seats in use,
    /// keyed by licensing id. Lock and Release guard changes that span awaits.
    /// </summary>
    public class DomainLicense
    {
        private readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);
        private int _licTotal;

        public ConcurrentDictionary<string, License> Licenses { get; } = new ConcurrentDictionary<string, License>();
        public bool LastErrorAuth { get; set; }
        public string LicenseIdent { get; private set; }
        public List<string> NamedUsers { get; set; }

        public void Lock()
        {
            _lock.Wait();
        }

        public void Release()
        {
            _lock.Release();
        }

        /// <summary>A total of -1 marks a failed licence lookup.</summary>
        public void SetLicTotal(int total, string licenseIdent)
        {
            _licTotal = total;
            LicenseIdent = licenseIdent;
        }

        public int LicTotal()
        {
            return _licTotal;
        }

        public int LicCount()
        {
            return Licenses.Count;
        }

        public void RemoveLic(string lic)
        {
            License removed;
            Licenses.TryRemove(lic, out removed);
        }
    }
}
