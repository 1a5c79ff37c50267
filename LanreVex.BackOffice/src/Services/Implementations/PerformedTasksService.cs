/*
 * Serves performed-task data by forwarding each request to IPantheonApiPerformedTasksService and
 * returning its result unchanged. No state is kept besides the injected client. The token and
 * route are chosen here on each call and passed as plain arguments, so changing a route means
 * editing each call that uses it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Services.Implementations
{
    /// <summary>
    /// Delegates every call to the performed-tasks API client, always passing the current user's
    /// token and the "/v1/performed-tasks" route, except service items, which "/CostSheet" holds.
    /// </summary>
    public class PerformedTasksService : IPerformedTasksService
    {
        /// <summary>
        /// The only dependency; every method delegates to it.
        /// </summary>
        private readonly IPantheonApiPerformedTasksService _pantheonApiPerformedTasksService;
        
        public PerformedTasksService(IPantheonApiPerformedTasksService pantheonApiPerformedTasksService)
        {
            _pantheonApiPerformedTasksService = pantheonApiPerformedTasksService;
        }

        public async Task<IEnumerable<PerformedTaskItem>> GetPerformedTasks(PerformedTasksFilterRequest request)
        {
            return await _pantheonApiPerformedTasksService.GetPerformedTasksAsync(CurrentUser.PantheonWebApiToken, "/v1/performed-tasks", request);
        }

        public async Task<IEnumerable<PerformedTaskItem>> GetPerformedTasksInvoiceItemsByIds(string selectedEventInvoiceItems)
        {
            // The selected invoice-item ids arrive as a single string and are passed on without
            // parsing.
            return await _pantheonApiPerformedTasksService.GetPerformedTasksInvoiceItemsByIdsAsync(CurrentUser.PantheonWebApiToken, "/v1/performed-tasks", selectedEventInvoiceItems);
        }

        public async Task<List<PerformedTaskItemModel>> GetServiceItems()
        {
            return await _pantheonApiPerformedTasksService.GetServiceItemsAsync(CurrentUser.PantheonWebApiToken, "/CostSheet");
        }

        public async Task<PerformedTaskItemModel> GetPerformedTaskItemByIdent(string ident)
        {
            // Looks an item up by its ident string rather than by a numeric id.
            return await _pantheonApiPerformedTasksService.GetPerformedTaskItemByIdentAsync(CurrentUser.PantheonWebApiToken, "/v1/performed-tasks", ident);
        }

        public async Task<bool> SaveChronosItems(List<PerformedTaskChronosItemModel> items)
        {
            // Returns the client's bool result for saving the whole list in one call.
            return await _pantheonApiPerformedTasksService.SaveChronosItemsAsync(CurrentUser.PantheonWebApiToken, "/v1/performed-tasks", items);
        }

        public async Task<List<PerformedTaskChronosItemModel>> GetChronosItems()
        {
            return await _pantheonApiPerformedTasksService.GetChronosItemsAsync(CurrentUser.PantheonWebApiToken, "/v1/performed-tasks");
        }

        public async Task<bool> UpdateNote(int id, string note)
        {
            // The id and note are packed into a PerformedTaskNoteUpdateModel, the shape that the
            // client's UpdateNoteAsync takes.
            var updateModel = new PerformedTaskNoteUpdateModel
            {
                Id = id,
                Note = note
            };
            return await _pantheonApiPerformedTasksService.UpdateNoteAsync(CurrentUser.PantheonWebApiToken, "/v1/performed-tasks", updateModel);
        }
    }
}
