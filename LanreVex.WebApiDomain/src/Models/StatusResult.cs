/*
 * Pairs a Guid with an optional status string for one record.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class StatusResult
    {
        public Guid Uid { get; set; }
        public string? AcStatus { get; set; }
    }
}
