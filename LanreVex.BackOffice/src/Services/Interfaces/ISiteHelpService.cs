/*
 * Contract for building help-page URLs and storing them in a controller's ViewBag.
 */
using LanreVex.BackOffice.Enums;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Services.Interfaces
{

    public interface ISiteHelpService
    {
        void SetHelpUrl(ControllerBase controller, string helpId);

        void SetExampleHelpUrl(ControllerBase controller, string exampleHelpId);

        string GetHelpUrl(string helpId);

    }
}
