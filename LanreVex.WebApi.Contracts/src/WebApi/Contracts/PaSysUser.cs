/*
 * Holds one system user as a numeric Id plus the text fields Name, Code, Dept, Worker and
 * SubjectId.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaSysUser 
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Dept { get; set; }
        public string Worker { get; set; }
        public string SubjectId { get; set; }
    }
}
