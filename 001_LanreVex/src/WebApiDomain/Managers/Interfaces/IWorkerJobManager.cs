/*
 * Declares a worker's job records, lookup items for jobs and departments filtered by search term,
 * and the worker's department.
 */
using System.Linq;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IWorkerJobManager
	{
		IQueryable<THrPrsnJob> GetWorkerJobs(string worker);
		IQueryable<THrPrsnJob> GetWorkerJobsLookupItems(string searchTerm, string worker);
		IQueryable<THrPrsnJob> GetWorkerDepartmentsLookupItems(string searchTerm, string worker);
		THrPrsnJob GetWorkerDepartment(string worker);
	}
}
