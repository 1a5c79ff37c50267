/*
 * Wraps one string, AcValue, which starts empty rather than null.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class SubjectNameResult
    {
        public string AcValue { get; set; } = "";
    }
}
