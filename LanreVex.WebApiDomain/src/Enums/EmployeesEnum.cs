/*
 * Holds the worker group code, whose value is LEADER.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class EmployeesEnum
    {
        public const string WorkerGroup = "LEADER";
    }
}
