/*
 * Holds an echoed string alongside a boolean Result.
 */
namespace LanreVex.WFApi.Contracts
{
    public class FiscalizationEchoResponse
    {
        public string FiscEchoString { get; set; }
        public bool Result { get; set; }
    }
}
