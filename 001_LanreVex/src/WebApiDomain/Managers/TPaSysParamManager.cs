/*
 * Reads and changes the single system parameter row. GetParams loads the first row together with
 * its company and that company's post and country. SetPdfExportEmbeddedFonts turns on embedded
 * fonts for PDF export.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions.Entities;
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

        TPaSysParam ITPaSysParamManager.GetParams()
        {
            // Include is repeated so that ThenInclude can branch from the company navigation to
            // both the post and the country.
            return DbEntitySet
                .Include(i => i.AcOurCompanyNavigation)
                .ThenInclude(t => t.AcPostNavigation)
                .Include(i => i.AcOurCompanyNavigation)
                .ThenInclude(t => t.AcCountryNavigation)
                .FirstOrDefault();
        }

        void ITPaSysParamManager.SetPdfExportEmbeddedFonts(int userId)
        {
            var param = DbEntitySet.FirstOrDefault();

            // Only an "F" value is switched to "T", with change time in UTC and the user; any
            // other value is left as it is, and nothing is saved here.
            if (param.AcPdfexportEmbeddedFonts == "F")
            {
                param.AcPdfexportEmbeddedFonts = "T";
                param.AdTimeChg = DateTime.UtcNow;
                param.AnUserChg = userId;
                DbEntitySet.Update(param);
            }
        }
    }
}
