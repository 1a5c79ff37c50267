/*
 * One tree node linked to its parent through a nullable ParentId; Description and Code start as
 * empty strings.
 */
namespace LanreVex.WebApi.Contracts.v2
{
    public class TreeDisplayDto
    {
        public int Id { get; set; }
        public string Description { get; set; } = string.Empty;
        public int? ParentId { get; set; }
        public string Code { get; set; } = string.Empty;
    }
}
