using System;

namespace LanreVex.Contracts.DataContracts {
    /// <summary>
    /// Device sync product data representation for DataTable
    /// </summary>
    public class DeviceSyncProductGridItemData {
        /// <summary>
        /// Row for the product selection grid, with a text sync status for display.
        /// </summary>
        public Int32 Id { get; set; }
        public String Name { get; set; }
        public String Code { get; set; }
        public Boolean IsSelected { get; set; }
        public String SyncStatus { get; set; }
    }
}
