using System;

namespace LanreVex.Contracts.DataContracts {
    /// <summary>
    /// Device sync category data representation for DataTable
    /// </summary>
    public class DeviceSyncCategoryGridItemData {
        /// <summary>
        /// Row for the category selection grid; IsSelected marks the category as chosen for device
        /// sync.
        /// </summary>
        public Int32 Id { get; set; }
        public String Name { get; set; }
        public bool IsSelected { get; set; }
    }
}
