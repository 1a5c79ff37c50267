/*
 * One lookup row with a BeneLos code, a name, an integer Increase and a Qid.
 */
namespace LanreVex.WebApi.Contracts
{
    public class BenefitedExperienceLookupItems
    {
        public string BeneLos { get; set; }
        public string Name { get; set; }
        public int Increase { get; set; }
        public int Qid { get; set; }
    }
}
