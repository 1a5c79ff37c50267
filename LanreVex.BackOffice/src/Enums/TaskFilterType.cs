/*
 * Task list filters, numbered 1 to 4, over all tasks or user tasks, optionally only unfinished
 * ones.
 */
namespace LanreVex.BackOffice.Enums
{
    public enum TaskFilterType
    {
        AllTasks = 1,
        AllUnfinishedTasks = 2,
        UserTasks = 3,
        UnfinishedUserTasks = 4
    }
}
