/*
 * Carries an integer AnQid together with a name and subject.
 */
namespace LanreVex.WebApiDomain.Models
{
    public partial class AnQidResult
    {
        public int AnQid {  get; set; }
        public string AcName { get; set; }
        public string AcSubject { get; set; }
    }
}
