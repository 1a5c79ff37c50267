/*
 * Exposes HTTP endpoints that fetch, list, add and delete document attachments by forwarding each
 * request to IPAASApiDocumentClient. Each action first runs CanAccess against the current user's
 * rights. It then builds the client's first argument from the User claims and the session cache,
 * so every client call carries the caller's context. Client results are either returned as they
 * are or reshaped into PaFile and AttachmentDownloadResponse objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFClient.Interfaces;
using LanreVex.WFApi.Contracts;
using System.ServiceModel;
using LanreVex.WebApi.Services.Interfaces.v2;

namespace LanreVex.WebApi.Controllers.v2.Documentation
{
    [Authorize]
    [ApiController]
    [Route("api/v2/documentation/document-attachment")]
    public class DocumentAttachmentV2Controller : ControllerBase
    {
        private readonly IUserAuthV2Service _userAuthService;
        private readonly IPAASApiDocumentClient _pAASApiDocumentClient;
        /// <summary>
        /// UserClaimsHelper.WFApiData reads this cache together with User to build the context
        /// object that is passed first to every client call.
        /// </summary>
        private readonly ISessionCache _sessionCache;

        public DocumentAttachmentV2Controller(IUserAuthV2Service userAuthService, IPAASApiDocumentClient pAASApiDocumentClient, ISessionCache sessionCache)
        {
            _userAuthService = userAuthService;
            _pAASApiDocumentClient = pAASApiDocumentClient;
            _sessionCache = sessionCache;
        }

        [HttpPost]
        [Route("file")]
        public async Task<ActionResult<AttachmentDownloadResponse>> GetAttachmentFile(AttachmentDownloadViewModel data)
        {
            if (!CanAccess())
                return Forbid();

            var response = await _pAASApiDocumentClient.GetDocumentAttachmentPrint(UserClaimsHelper.WFApiData(User, _sessionCache), new DocumentPrintingRequest()
            {
                DocumentKey = data.DocumentKey,
                AttachmentId = data.AttachmentId,
                AttachmentGuid = data.AttachmentGuid
            });

            // If the client returns null, both Byte and Error come back null, so the caller gets
            // an empty object rather than an error status.
            return new AttachmentDownloadResponse() { Byte = response?.Stream, Error = response?.Error };
        }

        [HttpGet]
        [Route("list/{qid}")]
        public async Task<ActionResult<List<PaFile>>> GetAttachmentsForDocument(int qid)
        {
            if (!CanAccess())
                return Forbid();

            var files = new List<PaFile>();

            // The client takes the document key as a string, so the numeric qid is converted here.
            var response = await _pAASApiDocumentClient.GetDocumentAttachments(UserClaimsHelper.WFApiData(User, _sessionCache), qid.ToString());

            // A null response yields an empty list, not an error.
            if (response != null)
            {
                foreach (var a in response.Attachments)
                {
                    // Id and AttachmentId both receive the remote AttachmentId, and DocumentKey is
                    // the requested qid rather than a value read from the remote record.
                    files.Add(new PaFile()
                    {
                        Id = a.AttachmentId,
                        DocumentKey = qid,
                        Name = a.AttachmentName,
                        AttachmentId = a.AttachmentId,
                        AttachmentGuid = a.AttachmentGuid
                    });
                }
            }
            return files;
        }

        [HttpPost]
        public async Task<ActionResult<CreateAttachmentResponse>> CreateNewAttachment(PaFile file)
        {
            if (!CanAccess())
                return Forbid();

            // The file bytes travel as a separate argument beside the request, whose FileAttached
            // flag is the string "true". The client's response becomes the action result directly.
            return await _pAASApiDocumentClient.CreateNewAttachment(UserClaimsHelper.WFApiData(User, _sessionCache), new CreateAttachmentRequest()
            {
                DocumentKey = file.DocumentKey,
                attachmentFileName = file.Name,
                FileAttached = "true"
            }, file.ByteArray);
        }

        [HttpPost]
        [Route("createNewAttachments")]
        public async Task<ActionResult<CreateAttachmentsResponse>> CreateNewAttachments(List<PaFile> files)
        {
            if (!CanAccess())
                return Forbid();

            var response = new CreateAttachmentsResponse() { Success = true };

            // Files are sent one at a time in list order. The first result carrying an Error ends
            // the loop with Success false and that error, so later files are not sent and earlier
            // uploads are not undone here.
            foreach (var file in files)
            {
                var res = await _pAASApiDocumentClient.CreateNewAttachment(UserClaimsHelper.WFApiData(User, _sessionCache), new CreateAttachmentRequest()
                {
                    DocumentKey = file.DocumentKey,
                    attachmentFileName = file.Name,
                    FileAttached = "true"
                }, file.ByteArray);

                if (res.Error != null)
                {
                    response.Success = false;
                    response.Error = res.Error;
                    return response;
                }
            }

            return response;
        }

        [HttpDelete]
        [Route("{docKey}/{attachId}")]
        public async Task<bool> DeleteAttachment(int docKey, int attachId)
        {
            // When access is denied this action answers with false in a normal response instead of
            // a 403 like the other actions.
            if (!CanAccess())
                return false;

            // Deletion reuses DocumentPrintingRequest and identifies the attachment by document
            // key and id only, with an empty GUID.
            var response = await _pAASApiDocumentClient.DeleteDocumentAttachment(UserClaimsHelper.WFApiData(User, _sessionCache), new DocumentPrintingRequest()
            {
                DocumentKey = docKey,
                AttachmentId = attachId,
                AttachmentGuid = ""
            });

            return response;
        }
        /// <summary>
        /// Read rights on SIFMNEMODOCS are required. After that, a user with no granules at all is
        /// allowed, while a user with any granule must hold one of the five listed. For example, a
        /// user holding only GR_ST passes, but a user holding only some unlisted granule is
        /// refused.
        /// </summary>
        private bool CanAccess()
        {
            if (this._userAuthService.CanRead("SIFMNEMODOCS"))
            {
                if (this._userAuthService.HasAnyGranule())
                {
                    return this._userAuthService.HasAnyGranules(new List<string>() { "GR_B2B", "GR_DT", "GR_WR", "GR_TO", "GR_ST" });
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
