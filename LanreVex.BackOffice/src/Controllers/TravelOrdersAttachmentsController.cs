/*
 * Back-office MVC controller for the files attached to a travel order identified by acKey. Create
 * loads the attachment list for the page. CreateAttachement checks the title, saves through the
 * service, then redirects to Create with the key the service returns. DisplayFile streams one
 * stored file, and Delete removes one and returns to the same list.
 */
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex_Data.Localizations;
using System.IO;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
   /// <summary>
   /// The class-level attribute means every action requires an authenticated user.
   /// </summary>
   [Authorize]
   public class TravelOrdersAttachmentsController : Controller
   {
      private readonly ITravelOrdersAttachmentsService _travelOrdersAttachmentsService;
      public TravelOrdersAttachmentsController(
         ITravelOrdersAttachmentsService travelOrdersAttachmentsService
      )
      {
         _travelOrdersAttachmentsService = travelOrdersAttachmentsService;
      }

      public async Task<ActionResult> Create(string acKey = "")
      {
         var model = new TravelOrdersAttachmentsViewModel(acKey);

         // With no key there is nothing to load, so the view gets an empty model.
         if (string.IsNullOrWhiteSpace(model.acKey) == false)
         {
            var attachments = await _travelOrdersAttachmentsService.GetAttachments(acKey);
            if (attachments != null)
               model.travelOrderAttachmentList = attachments;
            else
               model = new TravelOrdersAttachmentsViewModel(acKey);
         }

         return View(model);
      }

      [HttpPost]
      public async Task<ActionResult> CreateAttachement(TravelOrdersAttachmentsViewModel attachmentsViewModel)
      {
         // A blank title re-renders the Create view with the posted model and a model error under
         // the key "title", without calling the service.
         if (string.IsNullOrWhiteSpace(attachmentsViewModel.travelOrderAttachmentSingle.Title))
         {
            ModelState.AddModelError("title", Localizer.Loc.TitleIsRequired);
            return View("Create", attachmentsViewModel);
         }

         // The redirect uses the key the service returns, so the list page reopens on the order
         // the attachment was saved under.
         var acKey = await _travelOrdersAttachmentsService.CreateNewAttachment(attachmentsViewModel);

         return RedirectToAction("Create", new { acKey });
      }

      public async Task<ActionResult> DisplayFile(int qId, bool download)
      {
         var file = await _travelOrdersAttachmentsService.GetAttachment(qId);
         var fileStream = new MemoryStream(file.Bytes, 0, file.Bytes.Length) { Position = 0 };
         // The content type is picked from the extension of the stored document name.
         string contentType = MimeMapping.GetMimeMapping(file.DocName);

         // When download is false, FileDownloadName stays null, so no download file name is sent
         // and the browser may show the file inline. When it is true, the title is offered as the
         // file name.
         string name = download ? file.Title : null;

         var fileStreamResult = new FileStreamResult(fileStream, contentType) { FileDownloadName = name };

         return fileStreamResult;
      }

      [HttpPost]
      public async Task<ActionResult> Delete(int qId, string acKey)
      {
         await _travelOrdersAttachmentsService.DeleteAttachment(qId);

         return RedirectToAction("Create", new { acKey });
      }
   }
}
