/*
 * Reads and edits system parameters. Each setter works on the row returned by FirstOrDefault, so
 * the table serves as one settings record. The methods only change tracked entities; saving is
 * left to the caller.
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
        public TPaSysParamManager(PantheonDbContext context) : base(context)
        {
        }

        IQueryable<TPaSysParam> ITPaSysParamManager.Get()
        {
            return DbEntitySet;
        }

        void ITPaSysParamManager.SetPdfExportEmbeddedFonts(int userId)
        {
            var sysParam = DbEntitySet.FirstOrDefault();
            // Only "F" is switched to "T". Any other value, "T" included, leaves the row and its
            // change stamps as they were.
            if (sysParam.AcPdfexportEmbeddedFonts == "F")
            {
                sysParam.AcPdfexportEmbeddedFonts = "T";
                sysParam.AdTimeChg = DateTime.UtcNow;
                sysParam.AnUserChg = userId;
            }
        }

        bool ITPaSysParamManager.SetPasswordParams(PasswordSysParamFields fields)
        {

            var sysParam = DbEntitySet.FirstOrDefault();
            // Returns false and changes nothing when there is no row or no fields.
            if (sysParam != null && fields != null)
            {
                // Four password settings are copied; the change time and user are not set here.
                sysParam.AnPassEntropy = fields.Entropy;
                sysParam.AnMinLenOfPassword = fields.MinLength;
                sysParam.AnPassValidDays = fields.ValidityDays;
                sysParam.AnPassValidDaysChk = fields.ValidityDaysCheck;
                // Update marks the whole entity as modified, so every column is written on save.
                DbEntitySet.Update(sysParam);

                return true;
            }

            return false;
        }

        bool ITPaSysParamManager.SetPasswordEntropy(int passwordEntropy)
        {
            var sysParam = DbEntitySet.FirstOrDefault();

            if (sysParam != null)
            {
                // Returns false when the table has no row.
                sysParam.AnPassEntropy = passwordEntropy;
                DbEntitySet.Update(sysParam);
                return true;
            }

            return false;
        }

        void ITPaSysParamManager.Update(TPaSysParam model, int userId)
        {
            // Stamps the UTC change time and the user, then attaches the model as modified, so all
            // of its columns are written.
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;
            DbEntitySet.Update(model);
        }
    }
}
