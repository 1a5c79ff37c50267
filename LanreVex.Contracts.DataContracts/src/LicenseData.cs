/*
 * Defines four license types. LicenseData holds an id, a serial and an enabled flag, and
 * LicenseFreezeData reports an operation result with a message. LicenseStatusData and
 * LicenseStatusDataModules both carry status, expiration date and license type, and the second
 * adds a list of module names that is null until assigned.
 */
using System.Runtime.Serialization;

namespace LanreVex.Contracts.DataContracts
{
    public class LicenseData
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Serial { get; set; }

        [DataMember]
        public bool IsEnabled { get; set; }
    }

    public class LicenseFreezeData
    {
        public bool OperationOK { get; set; }
        public string Message { get; set; }
    }

    public class LicenseStatusData
    {
        public LicenseStatus LicenseStatus { get; set; }
        public System.DateTime ExpirationDate { get; set; }
        public LicenseType LicenseType { get; set; }
    }
    public class LicenseStatusDataModules
    {
        public LicenseStatus LicenseStatus { get; set; }

        public System.DateTime ExpirationDate { get; set; }

        public LicenseType LicenseType { get; set; }

        public System.Collections.Generic.List<string> Modules { get; set; }
    }
}
