/*
 * Result text and error text returned after posting mail data.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaPostMailDataResponse
    {
        public string Result { get; set; }
        public string Error { get; set; }
    }
}
