/*
 * Validates a company unit create form by adding errors to controller.ModelState; it returns
 * nothing and throws for no failed check, so one call can leave errors on many fields. Each
 * field's checks form an if/else-if chain, so a field gets at most one error. Which later checks
 * run depends on IsMobile and on the shared CurrentUser.Localization. The English address block
 * and the Albanian code block test different localization codes, so at most one of them runs in a
 * call.
 */
namespace LanreVex.BackOffice.Controllers
{
    using SELTATIX.Contracts.Enums;
    using LanreVex_Data.Localizations;
    using LanreVex.BackOffice.Enums;
    using Localization = SELTATIX.Contracts.Enums.Localization;
    using LanreVex.Contracts.DataContracts;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Web.Mvc;

    /// <summary>
    /// Static extension class, so a controller calls it as
    /// this.ValidateCompanyUnitCreateInstance(model) and reads the result from its own ModelState.
    /// </summary>
    public static class CompanyUnitCreateViewModelValidatorExtension
    {
        /// <summary>
        /// Checks id and description for every unit, then mobile type or address depending on
        /// IsMobile, then Albanian fiscal codes.
        /// </summary>
        public static void ValidateCompanyUnitCreateInstance(this Controller controller, CompanyUnitCreateData viewModel)
        {
            // Whitespace-only ids count as missing. The regex rejects any character that is not an
            // ASCII letter or digit, including inner spaces. Length is checked only after the
            // regex passes, so a 25-character id with a hyphen gets only the letters-and-numbers
            // error. A 25-character alphanumeric id gets the MaxLength error with 20.
            if (string.IsNullOrWhiteSpace(viewModel.Id))
            {
                controller.ModelState.AddModelError("Id", Localizer.Loc.RequiredInput);
            }
            else if (!Regex.IsMatch(viewModel.Id, "^[a-zA-Z0-9]+$"))
            {
                controller.ModelState.AddModelError("Id", Localizer.Loc.NameCanContainOnlyNumbersAndLetters);
            }
            else if (viewModel.Id.Length > 20)
            {
                controller.ModelState.AddModelError("Id", string.Format(Localizer.Loc.MaxLength, 20));
            }

            // Whitespace-only text counts as missing, but the 200 limit applies to the untrimmed
            // string. A 195-character description with six trailing spaces is 201 long and fails.
            if (string.IsNullOrWhiteSpace(viewModel.Description))
            {
                controller.ModelState.AddModelError("Description", Localizer.Loc.RequiredInput);
            }
            else if (viewModel.Description.Length > 200)
            {
                controller.ModelState.AddModelError("Description", string.Format(Localizer.Loc.MaxLength, 200));
            }

            var mobileStartDate = viewModel.StartDate;


            // A mobile unit must pick a value from the mobile type select list; the address checks
            // are then skipped.
            if (viewModel.IsMobile)
            {
                // The match uses ==, so MobileType must equal one list item's Value exactly. A
                // value differing only in case, or one not offered by the list, fails.
                var isValidSelectedMobileType = FiscalWorkplaceMobileType.SelectList.Any(mobileType => mobileType.Value == viewModel.MobileType);

                if (!isValidSelectedMobileType)
                {
                    // The error is keyed on MobileType, so it shows beside the select list and not
                    // on IsMobile.
                    controller.ModelState.AddModelError("MobileType", Localizer.Loc.IsNotValid);
                }
            }

            else
            {
                // Under English localization a fixed unit needs a full address and cadastral
                // numbers. Other localizations require no address here.
                if (CurrentUser.Localization == Localization.Code.EN)
                {
                    // Each cadastral number is required and at most 100 characters.
                    if (string.IsNullOrWhiteSpace(viewModel.CadastralBuildingNumber))
                    {
                        // Each cadastral field is tested on its own, so a fixed unit with all
                        // three blank gets three errors in one pass.
                        controller.ModelState.AddModelError("CadastralBuildingNumber", Localizer.Loc.RequiredInput);

                    }
                    else if (viewModel.CadastralBuildingNumber.Length > 100)
                    {
                        controller.ModelState.AddModelError("CadastralBuildingNumber", string.Format(Localizer.Loc.MaxLength, 100));
                    }


                    if (string.IsNullOrWhiteSpace(viewModel.CadastralSectionNumber))
                    {
                        controller.ModelState.AddModelError("CadastralSectionNumber", Localizer.Loc.RequiredInput);

                    }
                    else if (viewModel.CadastralSectionNumber.Length > 100)
                    {
                        controller.ModelState.AddModelError("CadastralSectionNumber", string.Format(Localizer.Loc.MaxLength, 100));
                    }

                    if (string.IsNullOrWhiteSpace(viewModel.CadastralNumber))
                    {
                        controller.ModelState.AddModelError("CadastralNumber", Localizer.Loc.RequiredInput);

                    }
                    else if (viewModel.CadastralNumber.Length > 100)
                    {
                        controller.ModelState.AddModelError("CadastralNumber", string.Format(Localizer.Loc.MaxLength, 100));
                    }

                    // The error key is MunicipId although Municip is checked, so the message binds
                    // to the MunicipId field.
                    if (string.IsNullOrWhiteSpace(viewModel.Municip))
                    {
                        // Municip has no length limit here, unlike the other address fields.
                        controller.ModelState.AddModelError("MunicipId", Localizer.Loc.RequiredInput);
                    }

                    // House number and its addition both allow 4 characters, but only the house
                    // number is required.
                    if (string.IsNullOrWhiteSpace(viewModel.HouseNumber))
                    {
                        controller.ModelState.AddModelError("HouseNumber", Localizer.Loc.RequiredInput);
                    }
                    else if (viewModel.HouseNumber.Length > 4)
                    {
                        controller.ModelState.AddModelError("HouseNumber", string.Format(Localizer.Loc.MaxLength, 4));
                    }


                    // The addition is optional and tested with IsNullOrEmpty, not
                    // IsNullOrWhiteSpace. A value of up to four spaces therefore passes, and
                    // "12345" fails with MaxLength 4.
                    if (!string.IsNullOrEmpty(viewModel.HouseNumberAdditional) && viewModel.HouseNumberAdditional.Length > 4)
                    {
                        controller.ModelState.AddModelError("HouseNumberAdditional", string.Format(Localizer.Loc.MaxLength, 4));
                    }

                    if (string.IsNullOrWhiteSpace(viewModel.Street))
                    {
                        controller.ModelState.AddModelError("Street", Localizer.Loc.RequiredInput);
                    }
                    else if (viewModel.Street.Length > 200)
                    {
                        controller.ModelState.AddModelError("Street", string.Format(Localizer.Loc.MaxLength, 200));
                    }

                    // City has the same 200-character limit as Street, counted on the untrimmed
                    // value.
                    if (string.IsNullOrWhiteSpace(viewModel.City))
                    {
                        controller.ModelState.AddModelError("City", Localizer.Loc.RequiredInput);
                    }
                    else if (viewModel.City.Length > 200)
                    {
                        controller.ModelState.AddModelError("City", string.Format(Localizer.Loc.MaxLength, 200));
                    }

                    // Post is required and at most 20 characters; street and city allow 200.
                    if (string.IsNullOrWhiteSpace(viewModel.Post))
                    {
                        controller.ModelState.AddModelError("Post", Localizer.Loc.RequiredInput);
                    }
                    else if (viewModel.Post.Length > 20)
                    {
                        controller.ModelState.AddModelError("Post", string.Format(Localizer.Loc.MaxLength, 20));
                    }
                }
            }

            // Albanian localization requires these five codes for every unit, mobile or not; no
            // length limits apply.
            if (CurrentUser.Localization == Localization.Code.AL)
            {
                // These checks do not depend on IsMobile. A fixed unit under Albanian localization
                // skips the English address block but still needs all five codes. A blank form
                // gets five separate errors. Whitespace-only codes count as missing.
                if (string.IsNullOrWhiteSpace(viewModel.WorkPlaceCode))
                    controller.ModelState.AddModelError("WorkPlaceCode", Localizer.Loc.RequiredInput);
                if (string.IsNullOrWhiteSpace(viewModel.ENUCode))
                    controller.ModelState.AddModelError("ENUCode", Localizer.Loc.RequiredInput);
                if (string.IsNullOrWhiteSpace(viewModel.ENUType))
                    controller.ModelState.AddModelError("ENUType", Localizer.Loc.RequiredInput);
                if (string.IsNullOrWhiteSpace(viewModel.ERPCode))
                    controller.ModelState.AddModelError("ERPCode", Localizer.Loc.RequiredInput);
                // ERPDeveloperCode is the last check, so after this the ModelState holds every
                // error found for the unit.
                if (string.IsNullOrWhiteSpace(viewModel.ERPDeveloperCode))
                    controller.ModelState.AddModelError("ERPDeveloperCode", Localizer.Loc.RequiredInput);
            }
        }
    }
}
