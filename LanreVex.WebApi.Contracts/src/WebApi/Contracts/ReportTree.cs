/*
 * One report tree node: string id, integer level, description, name, report, form name and a sign
 * flag.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ReportTree
    {
        public string Id { get; set; }

        public int Level { get; set; }

        public string Description { get; set; }

        public string Name { get; set; }

        public string Report { get; set; }

        public string FormName { get; set; }

        public bool SignReport { get; set; }
    }
}
