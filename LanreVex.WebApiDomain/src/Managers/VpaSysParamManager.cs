/*
 * Reads and edits system-wide settings: the company logo on the first system parameter row, fiscal
 * settings rows keyed by document type, and defaults for the fiscal server, date and input folder.
 * Edits are made on entities the context tracks, and none of these methods saves, so callers must
 * save the context afterwards for the changes to persist.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;
using System.IO;

namespace LanreVex.WebApiDomain.Managers
{
    public class VpaSysParamManager : BaseManager<VpaSysParam>, IVpaSysParamManager
    {
        public VpaSysParamManager(PantheonDbContext context) : base(context)
        { }

        /// <summary>
        /// A null logo leaves the stored image unchanged; DeleteLogo is the method that clears it.
        /// </summary>
        public void SetLogo(byte[] logo)
        {
            if (logo != null)
            {
                var sysParam = DbEntitySet.First();

                if (sysParam != null)
                {
                    sysParam.AcCompanyImage = logo;
                }
            }
        }

        /// <summary>
        /// Returns the stored image bytes, or null when no logo is set.
        /// </summary>
        public byte[] GetLogo()
        {
            var sysParam = DbEntitySet.First();

            if (sysParam.AcCompanyImage != null)
            {
                return sysParam.AcCompanyImage;
            }

            return null;
        }

        public void DeleteLogo()
        {
            var sysParam = DbEntitySet.First();

            if (sysParam != null)
            {
                sysParam.AcCompanyImage = null;
            }
        }

        IQueryable<VpaSysParam> IVpaSysParamManager.Get()
        {
            return Context.Set<VpaSysParam>();
        }

        public IQueryable<THeFiskSettingsRs> GetRs()
        {
            return Context.THeFiskSettingsRs;
        }

        THeFiskSettingsRs IVpaSysParamManager.GetRsParams()
        {
            return Context.THeFiskSettingsRs.FirstOrDefault(x => x.AcDocType == null);
        }

        THeFiskSettingsRs IVpaSysParamManager.GetRsParamsByDocType(string docType)
        {
            // Among rows for the given document type, the one with the highest AnQId is returned;
            // for matching ids 3 and 7, row 7 is returned.
            return Context.THeFiskSettingsRs
                .OrderBy(o => o.AnQId)
                .LastOrDefault(x => x.AcDocType == docType);
        }

        void IVpaSysParamManager.UpdateRsParams(THeFiskSettingsRs fiskSettings)
        {
            // An AnQId of 0 marks a row not yet stored, so it is inserted; otherwise Update marks
            // every property as modified.
            if (fiskSettings.AnQId == 0)
            {
                Context.THeFiskSettingsRs.Add(fiskSettings);
            }
            else
            {
                Context.THeFiskSettingsRs.Update(fiskSettings);
            }
        }

        void IVpaSysParamManager.ChangeOurCompany(string companyId)
        {
            TPaSysParam sysParam = Context.TPaSysParam.FirstOrDefault();
            sysParam.AcOurCompany = companyId;
        }

        /// <summary>
        /// Fills in only the fiscal settings that are still empty, so values already set are kept
        /// when this is called again.
        /// </summary>
        void IVpaSysParamManager.SetDefaultFiscalValues(string defaultFiscalUrl, string defaultReportingPath, string domain, int userId)
        {
            TPaSysParam sysParam = Context.TPaSysParam.FirstOrDefault();

            if (string.IsNullOrEmpty(sysParam.AcFiscalServer))
            {
                sysParam.AcFiscalServer = defaultFiscalUrl;
            }

            if (!sysParam.AdFiscalDate.HasValue)
            {
                sysParam.AdFiscalDate = DateTime.Now.Date;
            }

            if (string.IsNullOrEmpty(sysParam.AcFiscInputFolder))
            {
                // The parts are joined with a backslash: "D:\Reports" and "tenant1" give
                // "D:\Reports\tenant1".
                string reportingPath = defaultReportingPath + @"\" + domain;
                sysParam.AcFiscInputFolder = reportingPath;

                // The folder is created on the machine running this code if it does not already
                // exist.
                if (!Directory.Exists(reportingPath))
                {
                    Directory.CreateDirectory(reportingPath);
                }

                // AcFiscOutputBackup is set to "T" only when a new input folder has just been
                // assigned.
                sysParam.AcFiscOutputBackup = "T";
            }
        }

        public string GetCompanyBank()
        {
            return Context.VpaSysParam.FirstOrDefault().AcBankPrimary;
        }

        public string GetCurrency()
        {
            return Context.VpaSysParam.FirstOrDefault().AcPrimCurrency;
        }
    }
}
