/*
 * Returns a result string with the period it refers to.
 */
namespace LanreVex.WebApi.Contracts
{
    public class TestClosedVATPeriodResult
    {
        public string Result { get; set; }

        public string Period { get; set; }
    }
}
