/*
 * Finds and loads the X509 client certificate used for fiscalization, either per site from a
 * storage directory or from a fixed testing file per country code. LoadClientCertificate reads the
 * site row for the id given at construction. It builds the certificate directory from the
 * configured storage root, the country code and the row's site_ref through
 * _getFiscalCertificatePath, then opens the first file in it whose certificate content type can be
 * read, using the password stored on that row. Load errors in both loaders reach the caller as
 * ArgumentException with the file path.
 */
using System;
using System.Linq;
using System.IO;
using System.Configuration;
using System.Security.Cryptography.X509Certificates;
using FiscalizationLibrary.Data;

namespace FiscalizationLibrary.Managers
{
    public class DataManager
    {
        /// <summary>
        /// Selects the single tRA_ComSite row in every LoadClientCertificate call; it is fixed for
        /// the instance's lifetime.
        /// </summary>
        private int _siteId;
        private string _connectionString;

        public DataManager(int siteId, string connectionString)
        {
            this._siteId = siteId;
            this._connectionString = connectionString;
        }

        public X509Certificate2 LoadClientCertificate(string countryCode)
        {
            using (var context = new BusinessEntities(_connectionString))
            {
                // SingleOrDefault gives null when no row matches, turned into ArgumentException
                // below, and throws InvalidOperationException if several rows share the id.
                var comsiteEntity = context.tRA_ComSite.Where(site => site.site_id == this._siteId).SingleOrDefault();
                if(comsiteEntity == null) throw new ArgumentException("Site not found for id: " + _siteId);

                var certificatePassword = comsiteEntity.fiskal_certificate_password;
                var domainName = comsiteEntity.site_ref;
                // Example: root D:\Store, country si, site_ref shop1 gives
                // D:\Store\si\Data/Company\shop1\fiskal_certificates; the forward slash inside
                // Data/Company is kept as written.
                var fiscalCertificateDirectoryName = _getFiscalCertificatePath(domainName, countryCode);

                if (!Directory.Exists(fiscalCertificateDirectoryName))
                {
                    throw new ArgumentException("Directory " + fiscalCertificateDirectoryName + " doesn't exist");
                }

                var certFiles = Directory.GetFiles(fiscalCertificateDirectoryName);

                string validCertificateName = null;

                // Only top-level files are scanned, in the order Directory.GetFiles returns them;
                // a file rejected with CryptographicException is skipped, while any other
                // exception stops the search and propagates.
                foreach (var certFilePath in certFiles)
                {
                    try
                    {
                        var contentType = X509Certificate2.GetCertContentType(certFilePath);
                        // Keeps only the file name after the last backslash; the full path is
                        // rebuilt from the directory below.
                        validCertificateName = certFilePath.Split('\\').Last();
                        break;
                    }
                    catch (System.Security.Cryptography.CryptographicException)
                    {
                        //the certificate is not valid, try next one
                    }
                }

                // Reached for an empty directory or when no file has a readable certificate
                // content type.
                if (validCertificateName == null) throw new ArgumentException("No valid certificate files found in directory " + fiscalCertificateDirectoryName);

                var filePath = fiscalCertificateDirectoryName + "\\" + validCertificateName;


                try
                {
                    var bytes = File.ReadAllBytes(filePath);
                    // A wrong password or content that is not a loadable certificate fails here.
                    var certificate = new X509Certificate2(bytes, certificatePassword);

                    return certificate;
                }
                catch (Exception e)
                {
                    // The original exception is not attached as InnerException, so only its
                    // message and the path reach the caller.
                    throw new ArgumentException("Error loading certificate:" + e.Message + " || For file: " + filePath);
                }

            }
        }

        public X509Certificate2 LoadTestingClientCertificate(string countryCode)
        {
            // The folder uses the given country code even when the switch falls to its default, so
            // an unknown code such as "at" looks for the si file name under
            // ...\testing_fiscal_certificates\at.
            string rootDirectoryPath = Path.Combine(ConfigurationManager.AppSettings["FileStorageRootDirectory"], "testing_fiscal_certificates", countryCode);
            string fileName = "";
            string certificatePassword = "";
            switch (countryCode)
            {
                case "si":
                    fileName = "10202897-1.p12";
                    certificatePassword = "TEST_CERTIFICATE_PASSWORD";
                    break;
                case "hr":
                    // hr throws before any file access.
                    throw new ArgumentException(countryCode + " testing fiscalization is not yet implemented!");
                default:
                    //default to si
                    fileName = "10202897-1.p12";
                    certificatePassword = "TEST_CERTIFICATE_PASSWORD";
                    break;
            }

            var filePath = rootDirectoryPath + (@"\" + fileName);
            
            try
            {
                var bytes = File.ReadAllBytes(filePath);
                var certificate = new X509Certificate2(bytes, certificatePassword);

                return certificate;
            }
            catch (Exception e)
            {
                throw new ArgumentException("Error loading testing certificate:" + e.Message + " || For file: " + filePath);
            }
        }

        /// <summary>
        /// Null countryCode puts "unknown" in the country slot and leaves out the domain segment;
        /// null domainName puts "unknown" in the domain slot. A missing FileStorageRootDirectory
        /// setting makes Path.Combine throw ArgumentNullException.
        /// </summary>
        private string _getFiscalCertificatePath(string domainName = null, string countryCode = null)
        {
            string rootDirectoryPath = ConfigurationManager.AppSettings["FileStorageRootDirectory"];

            if (countryCode == null) return Path.Combine(rootDirectoryPath, "unknown", "Data/Company", "fiskal_certificates");
            if (domainName == null) return Path.Combine(rootDirectoryPath, countryCode, "Data/Company", "unknown", "fiskal_certificates");
            else return Path.Combine(rootDirectoryPath, countryCode, "Data/Company", domainName, "fiskal_certificates");
        }

        private string[] GetAllSites()
        {
            // Uses the parameterless master context, not _connectionString.
            using (var context = new LanreVex_MasterEntities())
            {
                var result = context.tRA_MasterComSite.Select(s => s.domain_name).ToArray();
                return result;
            }
        }
    }
}
