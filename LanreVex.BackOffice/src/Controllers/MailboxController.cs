/*
 * Manages mailboxes and the logins they use. The edit form, rendered through the Create view,
 * lists all logins with the mailbox's default one flagged. Saving redirects to settings on success
 * or redisplays the form with the login list rebuilt. The remaining actions are JSON endpoints for
 * the DataTables grid, adding, updating and deleting logins, choosing the default login and
 * importing mailboxes; each passes the current user's token to the mailbox or logins client and
 * returns its result.
 */
using AutoMapper;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Controllers
{
    [Authorize]
    [SiteHelp(HelpId = "1000002251")]
    public class MailboxController : Controller
    {
        private readonly IPantheonApiMailboxClient _mailboxClient;
        private readonly IPantheonApiLoginsClient _loginsClient;

        public MailboxController(IPantheonApiMailboxClient mailboxClient,
            IPantheonApiLoginsClient loginsClient)
        {
            _mailboxClient = mailboxClient;
            _loginsClient = loginsClient;
        }

        [HttpGet]
        public ActionResult Create()
        {
            return View(new MailboxViewModel());
        }

        [HttpPost]
        public ActionResult Create(MailboxViewModel model)
        {
            return View(new MailboxViewModel());
        }

        [HttpGet]
        public async Task<ActionResult> Edit(int id)
        {
            var mailbox = await _mailboxClient.GetMailboxById(CurrentUser.PantheonWebApiToken, id);
            if(mailbox == null) { 
                return HttpNotFound();
            }
            // Edit passes the login list through ViewBag.Logins, with the mailbox's LoginsQid
            // marking which entry is default.
            ViewBag.Logins = await GetMailboxLogins(mailbox.LoginsQid);
            return View("Create",
               Mapper.Map<MailboxViewModel>(mailbox));
        }

        [HttpPost]
        public async Task<ActionResult> Edit(MailboxViewModel model)
        {
            // UpdateMailbox answers with a bool; only true leaves the form.
            var result = await _mailboxClient.UpdateMailbox(CurrentUser.PantheonWebApiToken, Mapper.Map<PaMailbox>(model));
            if(result)
            {
                return RedirectToAction("Index", "Settings");
            }
            // ViewBag is not kept across requests, so the login list is fetched again before the
            // form is shown with the user's entered values.
            ViewBag.Logins = await GetMailboxLogins(model.LoginsQid);
            return View("Create", model);
        }

        [HttpPost]
        public async Task<ActionResult> GetMailboxes(GridColumnFilterModel filterModel)
        {
            // The column filter becomes a PagedRequest, DataTablesHelper adds the grid values from
            // the Request, and the result is mapped to MailboxViewModel rows in DataTables format.
            var pagedRequest = Mapper.Map<PagedRequest>(filterModel);
            var filteredRequest =
                DataTablesHelper.SetFilteringData<PagedRequest>(pagedRequest, Request);
            var result =
                await _mailboxClient.GetMailboxes(
                    CurrentUser.PantheonWebApiToken, filteredRequest);
            var response =
                DataTablesHelper.GenerateDataTablesResponse<PaMailbox, MailboxViewModel>(result, filterModel);
            return Json(response, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<ActionResult> AddMailboxLogin(MailboxLoginViewModel model)
        {
            // Adding, updating and deleting a login each return the client's result as JSON for
            // POST requests only.
            var result = await _loginsClient.AddMailboxLogin(CurrentUser.PantheonWebApiToken, Mapper.Map<PaMailboxLogin>(model));
            return Json(result, JsonRequestBehavior.DenyGet); 
        }

        [HttpPost]
        public async Task<ActionResult> UpdateMailboxLogin(MailboxLoginViewModel model)
        {
            var result = await _loginsClient.UpdateMailboxLogin(CurrentUser.PantheonWebApiToken, Mapper.Map<PaMailboxLogin>(model));
            return Json(result, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<ActionResult> DeleteMailboxLogin(int AnQid)
        {
            var result = await _loginsClient.DeleteMailboxLogin(CurrentUser.PantheonWebApiToken, AnQid);
            return Json(result, JsonRequestBehavior.DenyGet);
        }

        /// <summary>
        /// Served over GET; a null LoginId is passed to the client as is.
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> SetDefaultMailboxLogin(int MailboxId, int? LoginId)
        {
            var result = await _mailboxClient.SetDefaultMailboxLogin(CurrentUser.PantheonWebApiToken, MailboxId, LoginId);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// inputType and localization are passed unchanged to the client.
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> GetImportMailboxes(int inputType, string localization)
        {
            var result = await _mailboxClient.GetImportMailboxes(CurrentUser.PantheonWebApiToken, inputType, localization);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<ActionResult> ImportMailboxes(ImportMailboxesRequest data)
        {
            var result = await _mailboxClient.ImportMailboxes(CurrentUser.PantheonWebApiToken, data);
            return Json(result, JsonRequestBehavior.DenyGet);
        }

        /// <summary>
        /// Loads every login, maps each to MailboxLoginViewModel and marks the one whose AnQid
        /// equals defaultLoginId as default. SingleOrDefault throws if two logins share that AnQid,
        /// and with no match none is marked.
        /// </summary>
        private async Task<System.Collections.Generic.List<MailboxLoginViewModel>> GetMailboxLogins(int? defaultLoginId)
        {
            var mailboxLogins = Mapper.Map<System.Collections.Generic.List<MailboxLoginViewModel>>
                (await _loginsClient.GetLogins(CurrentUser.PantheonWebApiToken));
            var defaultMailboxLogin = mailboxLogins.SingleOrDefault(x => x.AnQid == defaultLoginId);
            if (defaultMailboxLogin != null)
            {
                defaultMailboxLogin.IsDefault = true;
            }
            return mailboxLogins;
        }
    }
}
