/*
 * Plain record of a system user: a numeric id plus name, code, department and worker strings.
 */
using LanreVex.WebApi.Libs;

namespace LanreVex.WebApi.Contracts
{
   public class PaSysUser
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Dept { get; set; }
        public string Worker { get; set; }
    }
}
