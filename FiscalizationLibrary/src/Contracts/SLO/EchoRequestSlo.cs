/*
 * Echo request that adds nothing to the inherited site, connection and test-flag fields.
 */
namespace FiscalizationLibrary.Contracts.SLO
{
    public class EchoRequestSlo : FiscalizationServiceBaseRequest
    {
    }
}
