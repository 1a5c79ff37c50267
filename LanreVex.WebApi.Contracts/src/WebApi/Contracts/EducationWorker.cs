/*
 * Identifies a worker in education, with full name, department, job, and ProfilePhoto and Avatar
 * strings.
 */
namespace LanreVex.WebApi.Contracts
{
    public class EducationWorker
    {
        public string Worker { get; set; }
        public string FullName { get; set; }
        public string Department { get; set; }
        public string Job { get; set; }
        public string ProfilePhoto { get; set; }
        public string Avatar { get; set; }
    }
}
