/*
 * Pairs a department identifier with its display name.
 */
namespace LanreVex.BackOffice.Models
{
	public class DepartmentViewModel
	{
		public string Id { get; set; }     // InfoDept
		public string Name { get; set; }   // TextDept 
	}
}
