/*
 * Document type record exchanged during sync; every field, identifiers included, is a plain string
 * with no validation.
 */
using LanreVex.WebApi.Contracts.Const;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.Sync
{
    public class DocTypeSyncData
    {
        public string AcDocTypeUId { get; set; }
        public string AcDocType { get; set; }
        public string AcDept { get; set; }
        public string AcDeviceUId { get; set; }
        public string AcType { get; set; }
        public string AcName { get; set; }
    }
}
