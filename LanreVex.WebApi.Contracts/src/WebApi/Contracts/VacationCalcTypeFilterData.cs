/*
 * Filter option pairing a vacation calculation type code with its name.
 */
namespace LanreVex.WebApi.Contracts
{
    public class VacationCalcTypeFilterData
    {
        public string VacationCalcType { get; set; }
        public string VacationCalcName { get; set; }
    }
}
