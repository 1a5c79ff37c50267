/*
 * Financial report entry with a string Id and a display name.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaFinReport
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
