/*
 * Lookup row for a worker: a code, a name and a surname.
 */
namespace LanreVex.WebApi.Contracts
{
    public class WorkerLookupItemsResult
    {
		public string Worker { get; set; }
		public string Name { get; set; }
        public string Surname { get; set; }
    }
}
