/*
 * Plain holder for a Type and a Performer string, with no logic.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ChangeSubjectInstitution
    {
        public string Type { get; set; }
        public string Performer { get; set; }
    }
}
