/*
 * Manages the system parameter table, which the code treats as a single row read with
 * FirstOrDefault. Every member is an explicit interface implementation, so it can only be called
 * through ITPaSysParamManager. Changes are staged on the tracked row or model and are not saved
 * here.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaSysParamManager : BaseManager<TPaSysParam>, ITPaSysParamManager
    {
        public TPaSysParamManager(PantheonDbContext context) : base(context) { }

        IQueryable<TPaSysParam> ITPaSysParamManager.Get() => DbEntitySet;

        /// <summary>
        /// Changes the flag only when it is "F", setting it to "T" and stamping the audit fields.
        /// Any other value is left as it is.
        /// </summary>
        void ITPaSysParamManager.SetPdfExportEmbeddedFonts(int userId)
        {
            var kantor = DbEntitySet.FirstOrDefault();

            if (kantor.AcPdfexportEmbeddedFonts == "F")
            {
                kantor.AcPdfexportEmbeddedFonts = "T";
                kantor.AdTimeChg = DateTime.UtcNow;
                kantor.AnUserChg = userId;
            }
        }

        /// <summary>
        /// Returns false and changes nothing when the table has no row or fields is null. Unlike
        /// SetPdfExportEmbeddedFonts, it does not stamp the audit fields.
        /// </summary>
        bool ITPaSysParamManager.SetPasswordParams(PasswordSysParamFields fields)
        {
            var sysParam = DbEntitySet.FirstOrDefault();
            if (sysParam != null && fields != null)
            {
                sysParam.AnPassEntropy = fields.Entropy;
                sysParam.AnMinLenOfPassword = fields.MinLength;
                sysParam.AnPassValidDays = fields.ValidityDays;
                sysParam.AnPassValidDaysChk = fields.ValidityDaysCheck;

                DbEntitySet.Update(sysParam);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets only the entropy value. Returns false when the table has no row.
        /// </summary>
        bool ITPaSysParamManager.SetPasswordEntropy(int passwordEntropy)
        {
            var sysParam = DbEntitySet.FirstOrDefault();
            if (sysParam != null)
            {
                sysParam.AnPassEntropy = passwordEntropy;

                DbEntitySet.Update(sysParam);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Update marks the whole model as modified, so every column is written from it, not just
        /// the changed ones.
        /// </summary>
        void ITPaSysParamManager.Update(TPaSysParam model, int userId)
        {
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;
            DbEntitySet.Update(model);
        }
    }
}
