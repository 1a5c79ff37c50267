/*
 * Maps to table tRW_RefPosDeviceType: a device type's code and name, plus the devices that
 * reference it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    [Table("tRW_RefPosDeviceType")]
    public partial class TRwRefPosDeviceType
    {
        /// <summary>
        /// Starts the collection as an empty HashSet, so it is never null on a new instance.
        /// </summary>
        public TRwRefPosDeviceType()
        {
            TRwRefPosDevice = new HashSet<TRwRefPosDevice>();
        }

        public int DeviceTypeId { get; set; }
        public string DeviceTypeCode { get; set; }
        public string DeviceTypeName { get; set; }

        public ICollection<TRwRefPosDevice> TRwRefPosDevice { get; set; }
    }
}
