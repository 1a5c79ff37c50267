/*
 * Manages back-office user accounts by forwarding each action to remote API clients, always
 * passing the signed-in user's PantheonWebApiToken. The Create and Edit GET actions build a
 * CreateUserViewModel whose UserRights list comes from Permissions.GetPermissions, keyed
 * "PermissionsCM" or "DefaultPermissions" by licence type, with descriptions looked up through the
 * user client. The POST actions map that model with AutoMapper to SELTATIXUserCreate, attach
 * granule values and send it under the same key. Under the CM licence, rights are addressed by
 * fixed list positions, so the order of the "PermissionsCM" list is part of the contract.
 * UpdateGranules refreshes granules and licences and rewrites the shared per-domain licence cache
 * under its lock.
 */
using AutoMapper;
using Newtonsoft.Json;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Mvc;
using LicenseType = LanreVex.BackOffice.Enums.LicenseTypes.LicenseType;

namespace LanreVex.BackOffice.Controllers
{
    /// <summary>
    /// These attributes apply to every action; the mail-data actions use OverrideAuthorization,
    /// which drops this class-level authorization filter so that only their own plain Authorize
    /// applies.
    /// </summary>
    [SiteHelp(HelpId = "1007484", ExampleHelpId = "1000003478")]
    [RedirectAuthorize(Roles = "SIFPROG")]
    public class UsersController : Controller
    {
        /// <summary>
        /// All dependencies arrive through the constructor and are only read afterwards; each
        /// action reaches the remote API through one of these clients or services.
        /// </summary>
        private readonly IPantheonApiUsersClient _pantheonApiUsersClient;
        private readonly IPantheonApiUserClient _pantheonApiUserClient;
        private readonly IPantheonApiGranulesClient _granulesClient;
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;
        private readonly IPantheonApiLicencesClient _licencesClient;
        private readonly ISysLicenceService _sysLicenceService;
        private readonly IGranuleSettingsService _granuleSettingsService;

        /// <summary>
        /// Arguments are stored as given, with no null checks, so a missing registration fails only
        /// when an action first uses that dependency.
        /// </summary>
        public UsersController(
            IPantheonApiUsersClient pantheonApiUsersClient, 
            IPantheonApiUserClient pantheonApiUserClient,
            IPantheonApiGranulesClient granulesClient,
            IPantheonApiSysParamClient pantheonApiSysParamClient,
            IPantheonApiLicencesClient licencesClient,
            ISysLicenceService sysLicenceService,
            IGranuleSettingsService granuleSettingsService)
        {
            _pantheonApiUsersClient = pantheonApiUsersClient;
            _pantheonApiUserClient = pantheonApiUserClient;
            _granulesClient = granulesClient;
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
            _licencesClient = licencesClient;
            _sysLicenceService = sysLicenceService;
            _granuleSettingsService = granuleSettingsService;
        }

        // GET: Users
        /// <summary>
        /// List of users
        /// </summary>
        /// <returns></returns>
        public ActionResult Index()
        {
            // The page starts with an empty filter; the grid rows are fetched separately through
            // UsersList.
            var model = new UsersGridFilterModel();
            ViewBag.ActiveStatuses = new SelectList(ActiveStatusHelper.Values, "Id", "Name");
            return View(model);
        }

        /// <summary>
        /// List of users
        /// </summary>
        /// <returns></returns>
        public async Task<JsonResult> UsersList(UsersGridFilterModel filterModel)
        {
            // The mapped filter is then overlaid with paging and sorting data read from the
            // current Request. LocalLicenceOnly is forced afterwards so that neither the posted
            // filter nor the request can turn it off.
            var usersFilterModel = AutoMapper.Mapper.Map<SELTATIXUserListRequest>(filterModel);
            usersFilterModel = DataTablesHelper.SetFilteringData(usersFilterModel, Request);
            usersFilterModel.LocalLicenceOnly = true;

            // ConfigureAwait(true) resumes on the captured request context, so CurrentUser and
            // Json remain usable after the await.
            var users =
                await
                    _pantheonApiUsersClient.GetUsersAsync(CurrentUser.PantheonWebApiToken, usersFilterModel).ConfigureAwait(true);

            var results =
                DataTablesHelper.GenerateDataTablesResponse<SELTATIXUser, SELTATIXUserViewModel>(users, filterModel, null);

            return Json(results, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        [SiteHelp(HelpId = "1000001694", ExampleHelpId = "1000003479")]
        public async Task<ActionResult> Create()
        {
            ViewBag.IsEdit = false;

            // System parameters are read only to prefill Subject with AcOurCompany.
            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

            var createUserViewModel = new CreateUserViewModel {IsActive = true, Subject = sysParam.AcOurCompany};

            // Descriptions are requested for exactly the permission list that is enumerated just
            // below, so both calls must use the same key.
            var permissions = await _pantheonApiUserClient.GetPermissions(CurrentUser.PantheonWebApiToken, CurrentUser.LicenseType() == LicenseType.CM ? Permissions.GetPermissions("PermissionsCM") : Permissions.GetPermissions("DefaultPermissions"));

            // Each permission id becomes one UserRight, pre-checked for a new user. Text falls
            // back to the id when no description matches. SingleOrDefault throws if the API
            // returns two entries for the same permission.
            createUserViewModel.UserRights = Permissions
                .GetPermissions(CurrentUser.LicenseType() == LicenseType.CM ? "PermissionsCM" : "DefaultPermissions")
                .Select(p => new UserRight
                {
                    Id = p,
                    Text = permissions.SingleOrDefault(r => r.Permission == p)?.Description ?? p,
                    Checked = true
                }).ToList();

            // Under CM, positions 0, 5 and 17 start unchecked; this indexing needs at least 18
            // entries in the CM list, or it throws ArgumentOutOfRangeException.
            if (CurrentUser.LicenseType() == LicenseType.CM)
            {
                createUserViewModel.UserRights[0].Checked = false;
                createUserViewModel.UserRights[5].Checked = false;
                createUserViewModel.UserRights[17].Checked = false;
            }

            // Called without a user id, unlike Edit, which passes the edited user's UserId.
            createUserViewModel.GranuleSettings = await _granuleSettingsService.GetGranuleSettings();

            return View(createUserViewModel);
        }

        [HttpPost]
        public async Task<ActionResult> Create(CreateUserViewModel createUserViewModel)
        {
            ViewBag.IsEdit = false;

            // Before validation, a chosen contact is checked against existing users. A non-empty
            // answer is stored in ExistingUser and the form is redisplayed, so no user is created
            // for that contact.
            if (createUserViewModel.ContactQId.HasValue)
            {
                var qid = await _pantheonApiUsersClient.GetUserByQid(CurrentUser.PantheonWebApiToken, createUserViewModel.ContactQId.Value);

                if (!string.IsNullOrEmpty(qid))
                {
                    createUserViewModel.ExistingUser = qid;

                    return View("Create", createUserViewModel);
                }
            }

            if (ModelState.IsValid)
            {
                // CM rights are normalised by position before mapping, because the posted check
                // states may break the dependencies HandleUserRightsCM enforces.
                if (CurrentUser.LicenseType() == LicenseType.CM)
                {
                    createUserViewModel.UserRights = HandleUserRightsCM(createUserViewModel.UserRights);
                }

                var userData = Mapper.Map<SELTATIXUserCreate>(createUserViewModel);

                // Granule values are filled separately from the AutoMapper map, converted from the
                // posted settings.
                userData.UserGranuleValues = GranuleSettingsToGranuleValues(createUserViewModel.GranuleSettings);

                var result = await _pantheonApiUsersClient.CreateUserAsync(CurrentUser.PantheonWebApiToken, userData, CurrentUser.LicenseType() == LicenseType.CM ? "PermissionsCM" : "DefaultPermissions");

                // Success means a user came back with a positive Id; the redirect passes userName
                // as a route value. Any other result falls through and redisplays the form with
                // the posted values.
                if (result != null && result.User != null && result.User.Id > 0)
                {
                    return RedirectToAction("Index", new { userName = result.User.UserName });
                }
            }

            return View(createUserViewModel);
        }

        [HttpGet]
        [SiteHelp(HelpId = "1000001694", ExampleHelpId = "1000003479")]
        public async Task<ActionResult> Edit(int id)
        {
            ViewBag.IsEdit = true;
            
            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            
            // Fetches the user together with rights for the permission key that matches the
            // current licence type.
            var userData = await _pantheonApiUsersClient.GetUserAsync(CurrentUser.PantheonWebApiToken, id, CurrentUser.LicenseType() == LicenseType.CM ? "PermissionsCM" : "DefaultPermissions");
            
            if (userData == null)
            {
                // An unknown id sends the caller back to the list instead of showing an empty
                // form.
                return RedirectToAction("Index");
            }
            
            var createUserViewModel = Mapper.Map<CreateUserViewModel>(userData);
            
            var permissions = await _pantheonApiUserClient.GetPermissions(CurrentUser.PantheonWebApiToken, CurrentUser.LicenseType() == LicenseType.CM ? Permissions.GetPermissions("PermissionsCM") : Permissions.GetPermissions("DefaultPermissions"));

            // Same construction as in Create, but each box reflects whether the user already holds
            // that right in UserRightNames.
            createUserViewModel.UserRights = Permissions
                .GetPermissions(CurrentUser.LicenseType() == LicenseType.CM ? "PermissionsCM" : "DefaultPermissions")
                .Select(p => new UserRight
                {
                    Id = p,
                    Text = permissions.SingleOrDefault(r => r.Permission == p)?.Description ?? p,
                    Checked = userData.UserRightNames.Contains(p)
                }).ToList();

            // Granule settings are loaded for this user's UserId rather than the defaults used by
            // Create.
            createUserViewModel.GranuleSettings = await _granuleSettingsService.GetGranuleSettings(userData.UserId);

            // A stored empty Subject is replaced by AcOurCompany, the same default Create uses.
            if (string.IsNullOrEmpty(createUserViewModel.Subject))
            {
                createUserViewModel.Subject = sysParam.AcOurCompany;
            }

            // Edit reuses the Create view; ViewBag.IsEdit tells the view which mode it is in.
            return View("Create", createUserViewModel);
        }

        [HttpPost]
        public async Task<ActionResult> Edit(CreateUserViewModel editUserViewModel)
        {
            ViewBag.IsEdit = true;

            // The stored user is read only to compare its PaWeb value with the
            // EncryptPasswordPaWeb posted back by the form.
            var existingUser = await _pantheonApiUsersClient.GetUserAsync(CurrentUser.PantheonWebApiToken, editUserViewModel.Id, "DefaultPermissions");

            // When those two values differ and no new password was typed, a required-input error
            // is added to Password, so ModelState becomes invalid and nothing is saved.
            if (existingUser.PaWeb != editUserViewModel.EncryptPasswordPaWeb && string.IsNullOrEmpty(editUserViewModel.Password))
            {
                ModelState.AddModelError("Password", Localizer.Loc.RequiredInput);
            }

            if (ModelState.IsValid)
            {
                if (CurrentUser.LicenseType() == LicenseType.CM)
                {
                    editUserViewModel.UserRights = HandleUserRightsCM(editUserViewModel.UserRights);
                }

                var userData = Mapper.Map<SELTATIXUserCreate>(editUserViewModel);

                userData.UserGranuleValues = GranuleSettingsToGranuleValues(editUserViewModel.GranuleSettings);
                
                var result = await _pantheonApiUsersClient.UpdateUserAsync(CurrentUser.PantheonWebApiToken, userData, CurrentUser.LicenseType() == LicenseType.CM ? "PermissionsCM" : "DefaultPermissions");

                // When the edited account is the signed-in user and a new password was entered,
                // the session's password claim is refreshed; this step does not depend on the
                // update result.
                if (!string.IsNullOrEmpty(editUserViewModel.Password)
                    &&
                    editUserViewModel.UserName == CurrentUser.UserName)
                {
                    await HttpContext.UpdatePasswordClaim(User, _pantheonApiUserClient, editUserViewModel.Password);
                }

                // Any non-null result counts as success here; otherwise the Create view is
                // redisplayed with the posted model.
                if (result != null)
                {
                    return RedirectToAction("Index");
                }
            }

            return View("Create", editUserViewModel);
        }

        [HttpPost]
        public async Task<JsonResult> UpdateGranules()
        {
            // updateResult starts as the granule update outcome and is set to false if reading
            // licences fails below.
            var updateResult = await _granulesClient.UpdateGranules(CurrentUser.PantheonWebApiToken, true);

            // Update licence cache (for sysparams)
            await _licencesClient.UpdateLicences(CurrentUser.PantheonWebApiToken);

            //Update domain licences cache
            var domainLic = Licensing.DomainLicenses.GetOrAdd(CurrentUser.DomainName.ToUpper(), new DomainLicense());

            // Lock and Release bracket all writes to the shared domain entry, including the claim
            // lookup, and the lock stays held across the awaited GetLicenses call. Release sits in
            // finally, so it runs even when that section throws.
            domainLic.Lock();
            try
            {
                try
                {
                    // The flag is reset before each attempt, so an earlier failure does not linger
                    // once licences are read again.
                    domainLic.LastErrorAuth = false;

                    // The domain total is taken from the primary licence chosen among those the
                    // API returns: its Count and LicenseIdent.
                    var licenses = await _licencesClient.GetLicenses(CurrentUser.PantheonWebApiToken);

                    var licRes = LicenseHelper.GetPrimaryLicense(licenses);

                    domainLic.SetLicTotal(licRes.Count, licRes.LicenseIdent);
                }
                catch (Exception) 
                {
                    //err_auth
                    domainLic.SetLicTotal(-1, ""); 
                    // The exception is swallowed; a total of -1 with an empty ident records the
                    // failure in the cache, and the JSON reply reports success as false.
                    updateResult = false;
                }

                // The current principal's "BoClaim/LicensingID" claim keys this session's entry in
                // the domain's Licenses map. GetOrAdd creates the entry the first time, and it is
                // then stamped with the upper-cased user name and local time.
                Claim claimLicensingId = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(claim => claim.Type == "BoClaim/LicensingID");
                License licCurrent = domainLic.Licenses.GetOrAdd(claimLicensingId.Value, new License());
                licCurrent.userName = CurrentUser.UserName.ToUpper();
                licCurrent.timestamp = DateTime.Now;
            }
            finally
            {
                domainLic.Release();
            }

            // success is true only when both the granule update and the licence read succeeded.
            return Json(new { success = updateResult }, JsonRequestBehavior.AllowGet);
        }

        [AllowAnonymous]
        [HttpPost]
        public async Task<JsonResult> SaveLanguage(string language)
        {
            // The raw HttpResponseMessage from the API is serialised as the JSON reply.
            HttpResponseMessage result = await _pantheonApiUsersClient.SaveLanguage(CurrentUser.PantheonWebApiToken, language);

            return Json(result);
        }

        #region MailData

        /// <summary>
        /// forCompany is nullable and is passed through unchanged, so the API client decides how a
        /// missing value is treated.
        /// </summary>
        [HttpGet, OverrideAuthorization, Authorize]
        public async Task<JsonResult> GetMailData(string service, bool? forCompany)
        {
            var result = await _pantheonApiUsersClient.GetMailData(CurrentUser.PantheonWebApiToken, service, forCompany);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Posted mail settings go to the API as received, and its answer is returned as JSON.
        /// </summary>
        [HttpPost, OverrideAuthorization, Authorize]
        public async Task<JsonResult> PostMailData(PaUserMailData data)
        {
            var result = await _pantheonApiUsersClient.PostMailData(CurrentUser.PantheonWebApiToken, data);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Unlike GetMailData, forCompany here defaults to false when omitted.
        /// </summary>
        [HttpGet, OverrideAuthorization, Authorize]
        public async Task<JsonResult> TestConnection(string service, bool forCompany = false)
        {
            var result = await _pantheonApiUsersClient.TestConnection(CurrentUser.PantheonWebApiToken, service, forCompany);

            return Json(result, JsonRequestBehavior.AllowGet);
        }
        #endregion

        [HttpGet]
        public async Task<ActionResult> CreateFromEmployee(string worker)
        {
            // Built like Create's form, but without the system-parameter Subject default and
            // without granule settings.
            var createUserViewModel = new CreateUserViewModel { IsActive = true };

            var permissions = await _pantheonApiUserClient.GetPermissions(CurrentUser.PantheonWebApiToken, CurrentUser.LicenseType() == LicenseType.CM ? Permissions.GetPermissions("PermissionsCM") : Permissions.GetPermissions("DefaultPermissions"));
            
            createUserViewModel.UserRights = Permissions
                .GetPermissions(CurrentUser.LicenseType() == LicenseType.CM ? "PermissionsCM" : "DefaultPermissions")
                .Select(p => new UserRight
                {
                    Id = p,
                    Text = permissions.SingleOrDefault(r => r.Permission == p)?.Description ?? p,
                    Checked = true
                }).ToList();

            if (CurrentUser.LicenseType() == LicenseType.CM)
            {
                createUserViewModel.UserRights[0].Checked = false;
                createUserViewModel.UserRights[5].Checked = false;
                createUserViewModel.UserRights[17].Checked = false;
            }

            // Contact fields are copied only when the API finds data for this worker; otherwise
            // the modal opens with just the defaults.
            var userContactData = await _pantheonApiUsersClient.GetUserContactData(CurrentUser.PantheonWebApiToken, worker);
            
            if (userContactData != null)
            {
                createUserViewModel.Subject = userContactData.Subject;
                createUserViewModel.Name = userContactData.Name;
                createUserViewModel.Surname = userContactData.Surname;
                createUserViewModel.Email = userContactData.Email;
                createUserViewModel.ContactQId = userContactData.ContactQId;
                createUserViewModel.Contact = userContactData.Contact;
            }

            // Returned as a partial view so it can be shown inside a modal.
            return PartialView("_CreateModal", createUserViewModel);
        }

        [HttpGet]
        public async Task<string> GetContactsBySubject(string subject, string searchTerm = "")
        {
            // Returns a Newtonsoft-serialised string rather than a JsonResult; an omitted
            // searchTerm is sent as an empty string.
            var result = await _pantheonApiUsersClient.GetContactsBySubject(CurrentUser.PantheonWebApiToken, subject, searchTerm);

            return JsonConvert.SerializeObject(result);
        }

        [HttpGet]
        public async Task<string> GetWebLicenses(string searchTerm = "")
        {
            // Same string-serialisation pattern, for the web licences matching searchTerm.
            return JsonConvert.SerializeObject(await _sysLicenceService.GetWebLicences(searchTerm));
        }

        [HttpPost]
        public async Task<ActionResult> CreateFromEmployee(CreateUserViewModel createUserViewModel)
        {
            // This path sets no granule values, and the create call's result is not inspected.
            if (ModelState.IsValid)
            {
                if (CurrentUser.LicenseType() == LicenseType.CM)
                {
                    createUserViewModel.UserRights = HandleUserRightsCM(createUserViewModel.UserRights);
                }

                var userData = Mapper.Map<SELTATIXUserCreate>(createUserViewModel);

                await _pantheonApiUsersClient.CreateUserAsync(CurrentUser.PantheonWebApiToken, userData, CurrentUser.LicenseType() == LicenseType.CM ? "PermissionsCM" : "DefaultPermissions");

                // On a valid post the reply carries the user name that was sent, so the caller can
                // react without reloading.
                return Json(new { username = userData.UserName });
            }

            // An invalid post re-renders the modal partial so validation messages appear inside
            // it.
            return PartialView("_CreateModal", createUserViewModel);
        }

        /// <summary>
        /// Verify cm license for adding new user
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public async Task<ActionResult> VerifyAddingUser()
        {
            // Only CM licences are limited here; every other licence type gets an empty response.
            if (CurrentUser.LicenseType() == LicenseType.CM)
            {
                // The named-user limit is derived from the domain's cached LicenseIdent and is
                // nullable, so Value is read when building the request.
                var namedUsersLimit = LicenseHelper.GetNamedUsersLimit(Licensing.DomainLicences(CurrentUser.DomainName).LicenseIdent);

                // Asks for at most the limit's worth of users with Status "T", excluding the admin
                // and limited to the local licence, so the returned count reaches the limit only
                // when it is full.
                var users = await _pantheonApiUsersClient.GetUsersAsync(
                    CurrentUser.PantheonWebApiToken,
                    new SELTATIXUserListRequest
                    {
                        Length = namedUsersLimit.Value,
                        SortColumn = "AcName",
                        IncludeAdmin = false,
                        LocalLicenceOnly = true,
                        Status = "T"
                    });

                // Example: with a limit of 5 and 5 users returned, 5 <= 5 holds and the limit page
                // is shown; with 4 returned it is not.
                if (namedUsersLimit <= users.Items.Count())
                {
                    var model = new IrisViewModel
                    {
                        Title = string.Format(Localizer.Loc.UsersCMLicenseErrorTitle, namedUsersLimit),
                        Subtitle = Localizer.Loc.UsersCMLicenseErrorSubtitle,
                        ActionPanelTitle = Localizer.Loc.UsersCMLicenseErrorActionPanelTitle,
                        ActionPanelText = Localizer.Loc.UsersCMLicenseErrorActionPanelText,
                        ActionPanelPhone = Localizer.Loc.UsersCMLicenseErrorActionPanelPhone,
                        ActionPanelEmail = Localizer.Loc.UsersCMLicenseErrorActionPanelEmail,
                        ActionPanelUrl = Localizer.Loc.UsersCMLicenseErrorActionPanelUrl,
                        CancelPanelTitle = Localizer.Loc.UsersCMLicenseErrorCancelPanelTitle,
                        CancelPanelText = Localizer.Loc.UsersCMLicenseErrorCancelPanelText,
                        HelpPanelTitle = Localizer.Loc.UsersCMLicenseErrorHelpPanelTitle,
                        HelpPanelText = Localizer.Loc.UsersCMLicenseErrorHelpPanelText,
                        HelpPanelUrl = Localizer.Loc.UsersCMLicenseErrorHelpPanelUrl
                    };

                    return View("_IrisTemplate", model);
                }
            }

            // EmptyResult writes no body, which is the reply whenever adding a user is not
            // blocked.
            return new EmptyResult();
        }

        /// <summary>
        /// Verify Username
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        [HttpPost]
        public async Task<JsonResult> VerifyUsername(VerifyUsernameRequestDto dto)
        {
            // The DTO is forwarded as received, and the API's verdict is returned as JSON.
            var verifyResult = await _pantheonApiUsersClient.VerifyUsername(CurrentUser.PantheonWebApiToken, dto);

            return Json(verifyResult, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Activate user
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public async Task<JsonResult> ActivateUser(UserActivateRequestDto dto)
        {
            // Activation is delegated entirely to the API; its response is returned unchanged.
            var activateRes = await _pantheonApiUsersClient.ActivateUser(CurrentUser.PantheonWebApiToken, dto);

            return Json(activateRes, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Enforces position-based dependencies on a CM rights list of at least 20 entries,
        /// changing it in place and returning the same list. Positions 1, 3 and 4 are derived: 0
        /// turns on 1 and 4; otherwise 2 turns on 3 and 4. Positions 6 to 10 follow 5, positions 12
        /// to 16 follow 11, and 19 is on if 17 or 18 is.
        /// </summary>
        private List<UserRight> HandleUserRightsCM(List<UserRight> userRights)
        {
            // Derived positions are cleared first, so a box the user ticked directly stays on only
            // if its source rule sets it again.
            userRights[1].Checked = false;
            userRights[3].Checked = false;
            userRights[4].Checked = false;

            if (userRights[0].Checked)
            {
                userRights[1].Checked = true;
                userRights[4].Checked = true;
            }
            else if(userRights[2].Checked)
            {
                userRights[3].Checked = true;
                userRights[4].Checked = true;
            }

            // Example: with 0 off, 2 on, 5 on, 11 off, 17 off and 18 on, the result has 1 off, 3
            // and 4 on, 6 to 10 on, 12 to 16 off and 19 on.
            UpdateCheckedUserRights(userRights, 6, 11, userRights[5].Checked);

            UpdateCheckedUserRights(userRights, 12, 17, userRights[11].Checked);

            userRights[19].Checked = userRights[17].Checked || userRights[18].Checked;

            return userRights;
        }

        /// <summary>
        /// endIndex is exclusive, so (6, 11) sets positions 6 through 10; a start at or past the
        /// end changes nothing.
        /// </summary>
        private void UpdateCheckedUserRights(List<UserRight> userRights, int startIndex, int endIndex, bool isChecked)
        {
            for (var i = startIndex; i < endIndex; i++)
            {
                userRights[i].Checked = isChecked;
            }
        }

        /// <summary>
        /// Produces one UserGranuleValues per setting, in the same order, keeping only GranuleId
        /// and UserValue; a null list makes Select throw ArgumentNullException.
        /// </summary>
        private List<UserGranuleValues> GranuleSettingsToGranuleValues(List<UserGranuleSettings> granuleSettings)
        {
            return granuleSettings.Select(x => new UserGranuleValues
            {
                GranuleId = x.GranuleId,
                UserValue = x.UserValue
            }).ToList();
        }
    }
}
