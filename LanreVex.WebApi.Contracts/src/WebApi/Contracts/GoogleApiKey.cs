/*
 * Wraps one string property, acGoogleApiKey, for transport.
 */
namespace LanreVex.WebApi.Contracts
{
    public class GoogleApiKey
    {
        public string acGoogleApiKey { get; set; }
    }
}
