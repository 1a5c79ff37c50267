/*
 * Describes a job entry: integer id, active flag, department, two names and the superior's name.
 */
namespace LanreVex.WebApi.Contracts
{
    public class Job
    {
        public int Id { get; set; }

        public bool IsActive { get; set; }

        public string Department { get; set; }

        public string Name { get; set; }

        public string Name2 { get; set; }

        public string NameSuperior { get; set; }
    }
}
