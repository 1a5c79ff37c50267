/*
 * Describes a device's backup state: identity, password, description, activation and enable flags
 * held as strings, the approved backup file name and a list of file names.
 */
using System;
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
        public List<String> Filenames { get; set; }
    }
}
