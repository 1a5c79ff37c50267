/*
 * Reads and edits system parameter rows and fiscal settings rows through the EF Core context. Most
 * methods read the first parameter row and expect it to exist. Writes only change tracked entities
 * or stage adds and updates, and no method here calls SaveChanges.
 */
using System;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;
using System.IO;

namespace LanreVex.WebApiDomain.Managers
{
    public class VpaSysParamManager : BaseManager<VpaSysParam>, IVpaSysParamManager
    {
        public VpaSysParamManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// A null logo changes nothing; otherwise the first parameter row takes the new image
        /// bytes.
        /// </summary>
        public void SetLogo(byte[] logo)
        {
            if (logo != null)
            {
                var result = DbEntitySet.First();
                if (result != null)
                {
                    result.AcCompanyImage = logo;
                }
            }
        }

        public byte[] GetLogo()
        {
            var result = DbEntitySet.First();
            if (result.AcCompanyImage != null)
            {
                return result.AcCompanyImage;
            }
            return null;
        }

        VpaSysParam IVpaSysParamManager.GetParams()
        {
            // Loads the first parameter row with its company and that company's post and country
            // records, or null if the set is empty.
            return DbEntitySet.Include(i=>i.AcOurCompanyNavigation).ThenInclude(t=>t.AcPostNavigation).Include(i=>i.AcOurCompanyNavigation)
                .ThenInclude(t=>t.AcCountryNavigation).FirstOrDefault();
        }

        THeFiskSettingsRs IVpaSysParamManager.GetRsParams()
        {
            // Returns a row not tied to any document type; with no ordering, any one of several
            // such rows may come back.
            return Context.THeFiskSettingsRs.FirstOrDefault(x=>x.AcDocType == null);
        }

        THeFiskSettingsRs IVpaSysParamManager.GetRsParamsByDocType(string docType)
        {
            // With several rows for one document type, the one with the highest AnQId wins.
            return Context.THeFiskSettingsRs.OrderByDescending(x => x.AnQId).FirstOrDefault(x => x.AcDocType == docType);
        }

        void IVpaSysParamManager.UpdateRsParams(THeFiskSettingsRs fiskSettings)
        {
            // An AnQId of 0 marks a row not yet stored, so it is added; any other id is updated.
            // Both are only staged on the context.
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
            // Writes to the TPaSysParam set rather than the VpaSysParam set that the other members
            // read.
            var result = Context.TPaSysParam.FirstOrDefault();
            result.AcOurCompany = companyId;
        }

        /// <summary>
        /// Fills only empty values and keeps those already set, so once all are filled, a repeat
        /// call changes nothing.
        /// </summary>
        void IVpaSysParamManager.SetDefaultFiscalValues(string defaultFiscalUrl, string defaultReportingPath, string domain, int userId)
        {
            var sysParam = Context.TPaSysParam.FirstOrDefault();
            if (string.IsNullOrEmpty(sysParam.AcFiscalServer))
            {
                sysParam.AcFiscalServer = defaultFiscalUrl;
            }
            if (sysParam.AdFiscalDate == null)
            {
                sysParam.AdFiscalDate = DateTime.Now.Date;
            }
            if (string.IsNullOrEmpty(sysParam.AcFiscInputFolder))
            {
                // Example: C:\Reports with domain sales gives C:\Reports\sales. The folder is
                // created if missing, and AcFiscOutputBackup is set to T only on this branch.
                var defaultPath = defaultReportingPath + @"\" + domain;
                sysParam.AcFiscInputFolder = defaultPath;
                if (!Directory.Exists(defaultPath))
                {
                    Directory.CreateDirectory(defaultPath);
                }
                sysParam.AcFiscOutputBackup = "T";
            }
        }

        public string GetCompanyBank()
        {
            var company = Context.VpaSysParam.FirstOrDefault().AcBankPrimary;
            return company;
        }

        public string GetCurrency()
        {
            var company = Context.VpaSysParam.FirstOrDefault().AcPrimCurrency;
            return company;
        }
    }
}
