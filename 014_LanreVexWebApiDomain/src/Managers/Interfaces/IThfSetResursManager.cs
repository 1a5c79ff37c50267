using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Read-only contract for resources, optionally filtered by worker code.
    /// </summary>
    public interface IThfSetResursManager
    {
        IQueryable<THfSetResurs> Get();

        /// <summary>
        /// An empty worker code is the default.
        /// </summary>
        IQueryable<THfSetResurs> GetWorkersResources(string acWorker = "");

        bool CheckIfResursWorkerExists(string acWorker = "");
    }
}
