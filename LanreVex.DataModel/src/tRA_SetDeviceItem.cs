/*
 * Assigns one product to one device, holding both ids and references to the device and to the
 * item.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    public class tRA_SetDeviceItem
    {
        public int DeviceItem_id { get; set; }
        public int device_id { get; set; }
        public int product_id { get; set; }
    
        public virtual tRA_RefPosDevice tRA_RefPosDevice { get; set; }
        public virtual tRA_SetItem tRA_SetItem { get; set; }
    }
}
