/*
 * Plain record of Code, ProfEducLvl, Name and a separate DisplayName string.
 */
namespace LanreVex.WebApi.Contracts.v2
{
    public class EducationLevel
    {
        public string Code { get; set; }
        public string ProfEducLvl { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; } 
    }
}
