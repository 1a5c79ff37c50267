/*
 * Pairs one current EmployeeEducation with a sequence of past entries.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
	public class EmployeeEducationsData
	{
		public EmployeeEducation CurrentEducation { get; set; }
		public IEnumerable<EmployeeEducation> EducationsHistory { get; set; }
	}
}
