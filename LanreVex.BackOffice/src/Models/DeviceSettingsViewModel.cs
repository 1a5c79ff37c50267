/*
 * Identifies a device by numeric id and flags whether it is a web device.
 */
namespace LanreVex.BackOffice.Models
{
	public class DeviceSettingsViewModel
	{
		public int DeviceId { get; set; }
		public bool IsWeb { get; set; }
	}
}
