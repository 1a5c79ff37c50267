/*
 * Declares PerformedTaskItem reads by filter or by one selectedIds string, saving and reading
 * chronos items, and per-item updates of the note, nullable points and solved state. Each update
 * returns a bool.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface IPerformedTasksService
    {
        List<PerformedTaskItem> GetPerformedTasks(PerformedTasksFilterRequest request);
        List<PerformedTaskItem> GetPerformedTasksByIds(string selectedIds);
        bool SaveChronosItems(List<PerformedTaskChronosItemModel> items);
        List<PerformedTaskChronosItemModel> GetChronosItems();

        bool UpdateNote(int id, string note);
        bool UpdatePoints(int id, decimal? points);
        bool MarkAsSolved(int qId, int userId);
    }
}
