/*
 * Holds one employee group value, the uppercase string LEADER.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class EmployeesEnum
    {
        public const string WorkerGroup = "LEADER";
    }
    
}
