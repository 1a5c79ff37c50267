/*
 * Maintains the various booklets of an employee with read, add, update, bulk save and delete
 * calls.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface IVariousBookletsV2Service
    {
        List<EmployeeVariousBooklet> GetEmployeeVariousBookletData(string worker);
        EmployeeVariousBooklet AddBooklet(EmployeeVariousBooklet model, int userId);
        EmployeeVariousBooklet UpdateBooklet(EmployeeVariousBooklet model, int userId);
        /// <summary>
        /// Takes a whole list and reports through a StatusResponse, not the saved booklets.
        /// </summary>
        StatusResponse SaveBooklets(List<EmployeeVariousBooklet> model, int userId);
        /// <summary>
        /// Deletion takes both worker and qid.
        /// </summary>
        void DeleteBooklet(string worker, int qid);
    }
}
