using System.Collections.Generic;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi.Services.Interfaces
{
    /// <summary>
    /// Declares reading performed tasks from a filter request or by selected ids. It also saves and
    /// lists chronos items, edits a task's note, points or time by id, and marks a task solved with
    /// the acting user's id.
    /// </summary>
    public interface IPerformedTasksService
    {
        List<PerformedTaskItem> GetPerformedTasks(PerformedTasksFilterRequest request);
        /// <summary>
        /// The selected ids arrive as one string, not as a collection.
        /// </summary>
        List<PerformedTaskItem> GetPerformedTasksByIds(string selectedIds);
        bool SaveChronosItems(List<PerformedTaskChronosItemModel> items);
        List<PerformedTaskChronosItemModel> GetChronosItems();
        bool UpdateNote(int id, string note);
        /// <summary>
        /// Points may be null here, while UpdateTime takes a non-nullable decimal.
        /// </summary>
        bool UpdatePoints(int id, decimal? points);
        bool UpdateTime(int id, decimal time);
        bool MarkAsSolved(int qId, int userId);
    }
}
