/*
 * Checks login input before sign-in. Domain, username and password must be non-blank, and host
 * support authentication also needs a request ID and a partner user, each with its own localized
 * message. Errors are added to ModelState under the property names.
 */
namespace LanreVex.BackOffice.Controllers
{
    using SELTATIX.Contracts.Enums;
    using LanreVex_Data.Localizations;
    using LanreVex.BackOffice.Models;
    using System.Web.Mvc;

    public static class LoginViewModelValidatorExtension
    {
        public static void Validate(this Controller controller, LoginViewModel loginModel)
        {
            // A null model gets a single fixed error under DomainName and stops.
            if (loginModel == null)
            {
                controller.ModelState.AddModelError("DomainName", "Invalid login model data");
                return;
            }

            if (string.IsNullOrWhiteSpace(loginModel.DomainName))
                controller.ModelState.AddModelError("DomainName", Localizer.Loc.RequiredInput);

            if (string.IsNullOrWhiteSpace(loginModel.Username))
                controller.ModelState.AddModelError("Username", Localizer.Loc.RequiredInput);

            if (string.IsNullOrWhiteSpace(loginModel.Password))
                controller.ModelState.AddModelError("Password", Localizer.Loc.RequiredInput);

            // The extra fields are checked only for HostSupportAuth; any other authentication type
            // ignores them even when they are blank.
            if (loginModel.AuthenticationType == AuthenticationType.HostSupportAuth)
            {
                if (string.IsNullOrWhiteSpace(loginModel.HostSupportRequestID))
                    controller.ModelState.AddModelError("HostSupportRequestID", Localizer.Loc.HostSupportLoginRequestIdRequired);

                if (string.IsNullOrWhiteSpace(loginModel.HostSupportPartnerUser))
                    controller.ModelState.AddModelError("HostSupportPartnerUser", Localizer.Loc.HostSupportPartnerUserRequired);
            }
        }
    }
}
