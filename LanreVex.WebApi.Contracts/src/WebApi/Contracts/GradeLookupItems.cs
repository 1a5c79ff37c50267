/*
 * Lookup row for a grade: an integer QId with SetEval, Type and Status strings.
 */
namespace LanreVex.WebApi.Contracts
{
    public class GradeLookupItems
    {
        public int QId { get; set; }
        public string SetEval { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
    }
}
