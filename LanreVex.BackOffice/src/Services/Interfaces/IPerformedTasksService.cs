/*
 * Declares performed-task queries and updates: filtered task lists, invoice items looked up from
 * one string of selected ids, service items, and a single item by ident. It also covers saving and
 * reading chronos items as lists and updating a note by integer id. Saving and note updates report
 * success as a boolean.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IPerformedTasksService
    {
        Task<IEnumerable<PerformedTaskItem>> GetPerformedTasks(PerformedTasksFilterRequest request);
        Task<IEnumerable<PerformedTaskItem>> GetPerformedTasksInvoiceItemsByIds(string selectedEventInvoiceItems);
        Task<List<PerformedTaskItemModel>> GetServiceItems();
        Task<PerformedTaskItemModel> GetPerformedTaskItemByIdent(string ident);
        Task<bool> SaveChronosItems(List<PerformedTaskChronosItemModel> items);
        Task<List<PerformedTaskChronosItemModel>> GetChronosItems();
        Task<bool> UpdateNote(int id, string note);    
    }
}
