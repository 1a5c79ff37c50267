/*
 * Feeds an education request dialog: the chosen worker and leader ids as strings and the employee
 * lists to pick from. The alias fixes FilterDropdownData to the contracts type so
 * EmployeeFilterData resolves there.
 */
using LanreVex.WebApi.Contracts;
using FilterDropdownData = LanreVex.WebApi.Contracts.FilterDropdownData;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
	public class EducationRequestModal
	{
		public string SelectedWorker { get; set; }

		public string SelectedLeader { get; set; }

		public List<FilterDropdownData.EmployeeFilterData> Workers { get; set; }

		public List<FilterDropdownData.EmployeeFilterData> Leaders { get; set; }
	}
}
