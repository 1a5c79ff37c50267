/*
 * Describes a device as a grid row. DeviceViewModel adds whether the device's company unit may be
 * changed. Flags such as IsActivated and times such as LastSync are strings rather than bool or
 * DateTime, so they hold text as given.
 */
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Resources;
using LanreVex.BackOffice.Validators;
using LanreVex.WebClient;
using LanreVex.WebApi.Contracts;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Models
{
	public class DeviceGridViewModel
	{
		public int Id { get; set; }
		public int DeviceNumber { get; set; }
		public string CompanyUnitId { get; set; }
		public string Description { get; set; }
		public string IsActivated { get; set; }
		public string IsEnabled { get; set; }
		public string IsMasterDevice { get; set; }
		public string DevicePassword { get; set; }
		public string IsFiscalCertDownloaded { get; set; }
		public string CompanyUnitName { get; set; }
		public string LastChangeTime { get; set; }
		public string LastSync { get; set; }
		public string MBNumber { get; set; }
		public string DeviceType { get; set; }
	}

	/// <summary>
	/// Inherits every grid column and adds one bool, so it can be used wherever a
	/// DeviceGridViewModel is expected.
	/// </summary>
	public class DeviceViewModel : DeviceGridViewModel
	{
		public bool CanChangeCompanyUnit { get; set; }
	}
}
