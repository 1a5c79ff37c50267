/*
 * Carries only one AcKey string that identifies a document.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PayOrderSign
    {
        public string AcKey { get; set; }
    }
}
