/*
 * Holds a boolean Result paired with an Error message string.
 */
namespace LanreVex.WFApi.Contracts
{
    public class CheckFiscConnectionResponse
    {
        public string Error { get; set; }
        public bool Result { get; set; }

    }
}
