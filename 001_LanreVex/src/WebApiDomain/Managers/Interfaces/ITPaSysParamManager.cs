/*
 * Reads TPaSysParam and sets the PDF embedded-fonts parameter under a user id.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaSysParamManager
    {
        TPaSysParam GetParams();
        void SetPdfExportEmbeddedFonts(int userId);
    }
}
