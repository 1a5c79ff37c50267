/*
 * Adds a Department filter string to everything inherited from PagedRequest.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.v2
{
	public class JobPagedRequest:PagedRequest
	{
		public string Department { get; set; }
	}
}
