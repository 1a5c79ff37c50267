using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Manager for work permit issuers
    /// </summary>
    public interface IVHrSetWorkPermitIssuerManager
    {
        /// <summary>
        /// Flat the issuer name
        /// </summary>
        /// <param name="issuer">Issuer name</param>
        /// <returns>Work permit issuer</returns>
        VHrSetWorkPermitIssuer GetByIssuer(string issuer);

        /// <summary>
        /// Flat work permit issuers
        /// </summary>
        /// <returns>Work permit issuers</returns>
        IQueryable<VHrSetWorkPermitIssuer> GetWorkPermitIssuers();
    }
}
