/*
 * Record of a message id tied to a site and a device, with the device uid, an IsProcessed flag,
 * process type and status text, an update time and ReferedId. Unlike its neighbours, its names are
 * PascalCase.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    
    public partial class tRA_LogApiMessageResend
    {
        public int Id { get; set; }
        public string MsgId { get; set; }
        public int SiteId { get; set; }
        public int DeviceId { get; set; }
        public string DeviceUid { get; set; }
        public bool IsProcessed { get; set; }
        public string ProcessType { get; set; }
        public string ProcessStatus { get; set; }
        public System.DateTime Updated { get; set; }
        public int ReferedId { get; set; }

        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual tRA_RefPosDevice tRA_RefPosDevice { get; set; }
    }
}
