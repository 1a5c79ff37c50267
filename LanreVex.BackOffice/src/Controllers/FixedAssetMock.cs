/*
 * Holds one inventory entry's values as settable properties, with no logic of its own.
 */
using System;
using System.Web;

namespace LanreVex.BackOffice.Controllers
{
    /// <summary>
    /// With no access modifier the class is internal, so only its own assembly can use it.
    /// </summary>
    class FixedAssetMock
    {
        public int    QId { get; set; }
        public string AcKey { get; set; }
        public DateTime InventoryDate { get; set; }
        public string InventoryType { get; set; }
        public string Status { get; set; }
        public string DocType { get; set; }
    }
}
