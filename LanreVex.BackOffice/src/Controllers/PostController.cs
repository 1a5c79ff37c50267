/*
 * Serves the back-office pages for posts: a grid index fed by the list action, create and edit
 * forms submitted as ordinary page posts, removal, and several search endpoints for lookups and
 * typeahead. Each call to the post client carries the current user's web API token. Two private
 * helpers wrap the client's search methods and map results to typeahead view models, which the
 * public search actions reshape into the JSON form their callers read.
 */
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Models.Typeahead;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
    [SiteHelp(HelpId = "1000000349", ExampleHelpId = "1000003486")]
    [RedirectAuthorize(Roles = "PANTHEON", AllowAnyGranule = true)]
    public class PostController : Controller
    {
        private readonly IPantheonApiPostClient _pantheonApiPostClient;

        public PostController(
            IPantheonApiPostClient pantheonApiPostClient
            )
        {
            _pantheonApiPostClient = pantheonApiPostClient;
        }


        // GET: Post
        public ActionResult Index(string search)
        {
            var filterModel = new GridColumnFilterModel { Keywords = !string.IsNullOrEmpty(search) ? search : string.Empty };
            return View( filterModel );
        }

        [HttpPost]
        public async Task<JsonResult> PostsList( GridColumnFilterModel filterModel )
        {
            // Same grid pipeline as the other list actions: filter model to paged request,
            // completed from Request, then records mapped to PostCreateViewModel rows.
            var pagedRequest = DataTablesHelper.SetFilteringData(
                Mapper.Map<PagedRequest>( filterModel ), Request );

            var result = await _pantheonApiPostClient.GetAsync( CurrentUser.PantheonWebApiToken, pagedRequest );
            var res = DataTablesHelper.GenerateDataTablesResponse<PaPost, PostCreateViewModel>( result, filterModel );
            return Json( res, JsonRequestBehavior.AllowGet );
        }

        // GET: Post/Create
        [HttpGet]
        [SiteHelp(HelpId = "1000001423", ExampleHelpId = "1000003487")]
        public ActionResult Create()
        {
            return View(new PostCreateViewModel());
        }



        // POST: Post/Create
        [HttpPost]
        public async Task<ActionResult> Create(PostCreateViewModel postData)
        {
            PostViewModelValidatorExtension.ValidatePostCreateInstance(this, postData);

            // An existing post with the same Id adds AlreadyExists under the Id key, making
            // ModelState invalid so the form is shown again with that error.
            if (await _pantheonApiPostClient.GetByIdAsync(CurrentUser.PantheonWebApiToken,
                new GetByIdRequest { Id = postData.Id }) != null)
            {
                ModelState.AddModelError("Id", Localizer.Loc.AlreadyExists);
            }
            if (ModelState.IsValid)
            {
                var postCode = await _pantheonApiPostClient.CreateAsync(
                    CurrentUser.PantheonWebApiToken, Mapper.Map<PaPost>(postData));
                // CreateAsync returns the new post code; a null or empty code counts as failure
                // and the posted data is shown again with no extra error added.
                if (!string.IsNullOrEmpty(postCode))
                {
                    return RedirectToAction("Index", new { searchTerm = postCode });
                }
            }
            return View(postData);
        }


        // GET: Post/Edit/5
        [HttpGet]
        [SiteHelp(HelpId = "1000001423", ExampleHelpId = "1000003487")]
        public async Task<ActionResult> Edit(string id)
        {
            // A missing post maps to null and sends the user back to the index; otherwise IsEdit
            // switches the shared Create view into edit mode.
            var result = Mapper.Map<PostCreateViewModel>(await _pantheonApiPostClient.GetByIdAsync(
                CurrentUser.PantheonWebApiToken, new GetByIdRequest { Id = id }));
            if (result == null)
            {
                return RedirectToAction("Index");
            }
            result.IsEdit = true;
            return View("Create", result);
        }


        // POST: Post/Edit/5
        [HttpPost]
        public async Task<ActionResult> Edit(PostCreateViewModel postData)
        {
            // Same validation as Create but without the duplicate check; success is judged by a
            // non-empty Post code on the returned record, and any failure re-renders the Create
            // view with the posted data.
            PostViewModelValidatorExtension.ValidatePostCreateInstance(this, postData);
            if (ModelState.IsValid)
            {
                var result = await _pantheonApiPostClient.UpdateAsync(
                    CurrentUser.PantheonWebApiToken, Mapper.Map<PaPost>(postData));
                if (!string.IsNullOrEmpty(result.Post))
                {
                    return RedirectToAction("Index");
                }
            }
            return View("Create", postData);
        }

        /// <summary>
        /// OverrideAuthorization drops the class-level authorization filters for this action, so
        /// only the standard Authorize with the PANTHEON role applies.
        /// </summary>
        [HttpGet]
        [OverrideAuthorization]
        [Authorize(Roles = "PANTHEON")]
        public async Task<JsonResult> SearchPostsLookup(string searchTerm)
        {
            var posts = await GetPostsLookupAsync(searchTerm);
            // Each item becomes a value/text pair; the code is upper-cased only in the text, e.g.
            // post "abc" named "Center" gives text "ABC | Center" and value "abc", while a null
            // code gives text " | Center".
            return Json(posts.Select(s => new { value = s.Post, text = s.Post?.ToUpper() + " | " + s.Name }), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Class-level authorization is overridden here, so any authenticated user can search
        /// without a role.
        /// </summary>
        [HttpPost]
        [OverrideAuthorization]
        [Authorize]
        public async Task<JsonResult> SearchPosts(string search, string country = null)
        {
            // The optional country narrows the search; one shared object of localized code, title
            // and region headers is set on each result when the JSON is serialized.
            var result = await GetPosts(search, country);
            var localization = new { Code = Localizer.Loc.Code, Title = Localizer.Loc.Title, Region = Localizer.Loc.Region };
            return Json(result.Select(s =>
            {
                s.Localization = localization;
                return s;
            }));
        }

        private async Task <List<PostTypeaheadViewModel>> GetPosts(string search, string country)
        {
            var posts = Mapper.Map<List<PostTypeaheadViewModel>>(
                await _pantheonApiPostClient.GetPostsAsync(CurrentUser.PantheonWebApiToken, search, country));
            return posts;
        }

        private async Task<List<PostTypeaheadViewModel>> GetPostsLookupAsync(string search)
        {
            var posts = Mapper.Map<List<PostTypeaheadViewModel>>(
                await _pantheonApiPostClient.GetPostsLookupAsync(CurrentUser.PantheonWebApiToken, search));
            return posts;
        }

        [HttpGet]
        public async Task<JsonResult> SearchPostsForDatatable(string search, string country = null)
        {
            var posts = await GetPosts(search, country);
            // Value and text are both the raw post code, with no upper-casing or name.
            return Json(posts.Select(s => new { value = s.Post, text = s.Post }), JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> Remove(string id)
        {
            // The client's removal result is returned to the caller as JSON unchanged.
            var result = await _pantheonApiPostClient.Remove(CurrentUser.PantheonWebApiToken, new GetByIdRequest { Id = id });
            return Json(result, JsonRequestBehavior.AllowGet);
        }
    }
}
