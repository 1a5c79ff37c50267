/*
 * Request body carrying a single AcKey string, with no validation of its own.
 */
namespace LanreVex.WebApi.Contracts
{
    public class AcKeyRequestModel
    {
        public string AcKey { get;  set; }
    }
}
