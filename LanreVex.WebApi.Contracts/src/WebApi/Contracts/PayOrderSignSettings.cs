/*
 * Holds a PayOnlyApproved flag, an IsUserSigner flag and up to three nullable signer ids.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PayOrderSignSettings
    {
        public bool PayOnlyApproved { get; set; }
        public bool IsUserSigner { get; set; }
        public int? Signer1Id { get; set; }
        public int? Signer2Id { get; set; }
        public int? Signer3Id { get; set; }
    }
}
