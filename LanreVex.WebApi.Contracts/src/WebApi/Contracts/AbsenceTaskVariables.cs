/*
 * Four-string data holder; the absence From and To bounds stay unparsed text.
 */
namespace LanreVex.WebApi.Contracts
{
    public class AbsenceTaskVariables
    {
        public string AbsenceTypeDesc { get; set; }
        public string Worker { get; set; }
        public string AbsenceFrom { get; set; }
        public string AbsenceTo { get; set; }
    }
}
