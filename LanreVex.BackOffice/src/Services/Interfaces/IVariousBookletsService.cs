/*
 * Declares asynchronous reading, adding, saving and deleting of an employee's various-booklet
 * records, plus a booklet dropdown source.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IVariousBookletsService
    {
        #region '-- View Methods --'

        Task<List<EmployeeVariousBookletData>> GetEmployeeVariousBookletData(string worker);
        Task<List<Select2Response>> BookletDropdownValues(string searchTerm = "");
        #endregion

        Task<EmployeeVariousBookletData> AddBooklet(EmployeeVariousBookletData model);
        /// <summary>
        /// Saving takes the whole list of records at once, while adding takes one record.
        /// </summary>
        Task<StatusResponse> SaveBooklet(List<EmployeeVariousBookletData> model);
        /// <summary>
        /// Deletion is addressed by worker plus the integer qid.
        /// </summary>
        Task<StatusResponse> DeleteBooklet(string worker, int qid);
    }
}
