/*
 * Holds one typed value for a subject, numbered by AnNo and AnSubNo, with Type and Value as free
 * strings.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SubjectContactAddress
    {
        public int AnQid { get; set; }
        public string Subject { get; set; }
        public int AnNo { get; set; }
        public int AnSubNo { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
        public string Note { get; set; }
    }
}
