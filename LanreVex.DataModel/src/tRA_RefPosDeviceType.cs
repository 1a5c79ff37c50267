/*
 * Names one device type by code and name and lists the tRA_RefPosDevice records that carry it. The
 * constructor starts that list as an empty set.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System.Collections.Generic;
    
    public class tRA_RefPosDeviceType
    {
        public tRA_RefPosDeviceType()
        {
            this.tRA_RefPosDevice = new HashSet<tRA_RefPosDevice>();
        }
    
        public int DeviceTypeId { get; set; }
        public string DeviceTypeCode { get; set; }
        public string DeviceTypeName { get; set; }
    
        public virtual ICollection<tRA_RefPosDevice> tRA_RefPosDevice { get; set; }
    }
}
