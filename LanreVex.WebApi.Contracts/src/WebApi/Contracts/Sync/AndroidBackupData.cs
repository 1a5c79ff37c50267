/*
 * Describes one device's backup state: its identifiers, flags held as strings rather than bools, a
 * list of backup filenames and a single approved filename.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.Sync
{
    public class AndroidBackupData
    {
        public int MasterDeviceId { get; set; }
        public string DeviceUId { get; set; }
        public int DeviceNumber { get; set; }
        public string Password { get; set; }
        public string Description { get; set; }
        public string IsActivated { get; set; }
        public string IsEnabled { get; set; }
        public string ApprovedBackupFilename { get; set; }
        public List<string> Filenames { get; set; }
    }
}
