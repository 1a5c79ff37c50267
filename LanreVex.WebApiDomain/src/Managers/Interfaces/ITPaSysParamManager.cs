/*
 * Reads TPaSysParam rows as an IQueryable and changes them through several setters. Update and
 * SetPdfExportEmbeddedFonts take the acting user id, while the password setters take their values
 * directly.
 */
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaSysParamManager
    {
        IQueryable<TPaSysParam> Get();

        void SetPdfExportEmbeddedFonts(int userId);

        /// <summary>
        /// This and SetPasswordEntropy return bool while the other setters return void, so only
        /// these two let a caller check an outcome.
        /// </summary>
        bool SetPasswordParams(PasswordSysParamFields fields);

        bool SetPasswordEntropy(int passwordEntropy);

        void Update(TPaSysParam model, int userId);
    }
}
