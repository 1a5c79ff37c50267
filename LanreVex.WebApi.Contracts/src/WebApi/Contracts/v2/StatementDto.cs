/*
 * Plain record of Statement, Name and Description strings.
 */
namespace LanreVex.WebApi.Contracts.v2
{
    public class StatementDto
    {
        public string Statement { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }

}
