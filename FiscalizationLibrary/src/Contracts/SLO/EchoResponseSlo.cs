/*
 * Echo reply with a single availability flag; it does not derive from the base response.
 */
namespace FiscalizationLibrary.Contracts.SLO
{
    public class EchoResponseSlo
    {
        public bool IsFiscalizationServiceAvailable { get; set; }
    }
}
