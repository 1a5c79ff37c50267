/*
 * Request body for ActivateSupport, holding two optional text values.
 */
namespace SELTATIX.ObvoVo.Contracts
{
    public class ActivateSupportRequest
    {
        public string? PartnerSiteParam1 { get; set; }
        public string? PartnerSiteParam2 { get; set; } 
    }
}
