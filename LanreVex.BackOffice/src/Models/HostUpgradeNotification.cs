/*
 * A notice about a host upgrade: message text, a URL and the host name.
 */
namespace LanreVex.BackOffice.Models
{
	public class HostUpgradeNotification
	{
		public string Message { get; set; }

		public string URL { get; set; }

		public string Host { get; set; }
	}
}
