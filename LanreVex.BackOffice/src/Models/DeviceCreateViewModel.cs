/*
 * Backs the device creation view. DeviceCreateViewData carries the id, name, code and selected
 * company unit id, and the outer model adds the unit SelectList and a fiscalized-bills flag.
 */
using LanreVex.WebApi.Contracts;
using System.Web;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Models
{
	public class DeviceCreateViewModel
	{
		public DeviceCreateViewData DeviceCreateData { get; set; }

		public SelectList CompanyUnits { get; set; }

		public bool HasIssuedFiscalizedBills { get; set; }
	}

	public class DeviceCreateViewData
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public string Code { get; set; }

		public string SelectedCompanyUnitId { get; set; }
	}
}
