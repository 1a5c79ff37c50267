/*
 * An employment type: name, code, and working hours both as text and as a double.
 */
namespace LanreVex.WebApi.Contracts
{
    public class EmployTypes
    {
        public string Name { get; set; }
        public string WorkingHours { get; set; }
        public string Code { get; set; }
        public double WorkingHoursValue { get; set; }
    }
}
