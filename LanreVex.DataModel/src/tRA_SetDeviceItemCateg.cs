/*
 * Assigns one product category to one device, holding both ids and references to the device and to
 * the category record.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    public class tRA_SetDeviceItemCateg
    {
        public int DeviceItemCateg_id { get; set; }
        public int device_id { get; set; }
        public int product_category_id { get; set; }
    
        public virtual tRA_RefPosDevice tRA_RefPosDevice { get; set; }
        public virtual tRA_SetItemCateg tRA_SetItemCateg { get; set; }
    }
}
