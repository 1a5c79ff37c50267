/*
 * Request to change the fiscal buyer subject of the document identified by AcKey, with flags for
 * also changing pay method and third party.
 */
namespace LanreVex.WebApi.Contracts.v2
{
    public class ChangeFiscBuyerRequest
    {
        public string AcKey { get; set; }
        public string Subject { get; set; }
        public bool ChangePayMethod { get; set; }
        public bool ChangeThirdParty { get; set; }
    }
}
