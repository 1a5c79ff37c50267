/*
 * One document type row for syncing, keyed by a string UId and tied to a department and a device.
 */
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
