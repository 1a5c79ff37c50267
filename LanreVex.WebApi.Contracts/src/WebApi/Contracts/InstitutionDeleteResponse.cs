/*
 * Delete outcome with two flags: IsDeleted and EducationInProgress.
 */
namespace LanreVex.WebApi.Contracts
{
    public class InstitutionDeleteResponse
    {
        public bool IsDeleted { get; set; }
        public bool EducationInProgress { get; set; }
    }
}
