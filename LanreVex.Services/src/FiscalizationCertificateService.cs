/*
 * Turns on fiscal certificate download for a site and every POS device at it, stores the
 * certificate password in one transaction, and checks that the Slovenian fiscal service can be
 * reached. The upload method commits only when SaveChanges reports written rows. The connectivity
 * check sends an echo together with the site's loaded client certificate.
 */
using LanreVex.Contracts.ServiceContracts;
using LanreVex.DataModel.BusinessEntities;
using FiscalizationLibrary.Contracts.SLO;
using FiscalizationLibrary.Managers;
using System.Data.Entity;
using System.Linq;
using System.Transactions;

namespace LanreVex.Services
{
    public class FiscalizationCertificateService : IFiscalizationCertificateService
    {
        public bool ProcessFiscalizationCertificateUpload(string connectionString, int siteId, string fiscalCertificatePassword)
        {
            using (var ts = new TransactionScope())
            {
                using (var ctx = new BusinessEntityContext(connectionString))
                {
                    // First throws if no site matches siteId, so the scope is disposed without
                    // Complete and nothing is written.
                    tRA_ComSite site = ctx.tRA_ComSite.First(d => d.site_id == siteId);
                    var posDeviceList = ctx.tRA_RefPosDevice.Where(d => d.site_id == siteId).ToList();
                    site.is_fiskal_cert_dl_enabled = "Y";
                    site.fiskal_certificate_password = fiscalCertificatePassword;
                    ctx.Entry(site).State = EntityState.Modified;

                    foreach (var posDevice in posDeviceList)
                    {
                        posDevice.is_fiskal_cert_dl_enabled = "Y";
                        // Each device's downloaded flag is reset to "N" while download is enabled.
                        posDevice.is_fiskal_cert_downloaded = "N";
                        ctx.Entry(posDevice).State = EntityState.Modified;
                    }

                    // SaveChanges returns the count of written entries; when it is zero, Complete
                    // is skipped and disposing the scope rolls back.
                    bool retVal = ctx.SaveChanges() > 0;

                    if (retVal)
                    {
                        ts.Complete();
                    }

                    return retVal;
                }
            }
        }

        /// <summary>
        /// Sends an echo to the Slovenian fiscal service with the site's own certificate.
        /// </summary>
        public bool CheckFiscalServiceConnectivitySlo(string rcConnectionString, int siteId)
        {
            var certificate = new DataManager(siteId, rcConnectionString).LoadClientCertificate("si");
            var echoRequest = new EchoRequestSlo { LocalSiteId = siteId, ConnectionString = rcConnectionString };
            // Only the availability flag from the echo response is returned.
            return new FiscalizationManager().EchoSlo(echoRequest, certificate).IsFiscalizationServiceAvailable;
        }
    }
}
