/*
 * Declares two operations, each keyed by a connection string and a site id, that report success as
 * a bool.
 */
namespace LanreVex.Contracts.ServiceContracts
{
  public interface IFiscalizationCertificateService
  {
    bool ProcessFiscalizationCertificateUpload(string connectionString, int siteId, string fiscalCertificatePassword);

    bool CheckFiscalServiceConnectivitySlo(string rcConnectionString, int siteId);
  }
}
