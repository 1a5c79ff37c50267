/*
 * Pairs the education request modal data with the grid filter for one page.
 */
namespace LanreVex.BackOffice.Models
{
    public class EducationViewModel
    {
        public EducationRequestModal EducationRequestModal { get; set; }
        public EducationGridFilterModel FilterModel { get; set; }
    }
}
