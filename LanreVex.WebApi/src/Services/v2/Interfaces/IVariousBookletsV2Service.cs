/*
 * Declares reading, adding, updating, bulk-saving and deleting a worker's various booklets. Writes
 * take the acting userId, though delete does not.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using System.Collections.Generic;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface IVariousBookletsV2Service
    {
        List<EmployeeVariousBooklet> GetEmployeeVariousBookletData(string worker);

        EmployeeVariousBooklet AddBooklet(EmployeeVariousBooklet model, int userId);

        EmployeeVariousBooklet UpdateBooklet(EmployeeVariousBooklet model, int userId);

        /// <summary>
        /// Saves a whole list at once and returns a StatusResponse rather than the models.
        /// </summary>
        StatusResponse SaveBooklets(List<EmployeeVariousBooklet> model, int userId);

        /// <summary>
        /// A booklet is identified by the worker together with its qid.
        /// </summary>
        void DeleteBooklet(string worker, int qid);
    }
}
