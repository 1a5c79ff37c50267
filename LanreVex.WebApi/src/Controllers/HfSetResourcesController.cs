/*
 * Exposes authenticated HTTP endpoints over a set of resources: listing them, building document
 * parameters for one resource, linking documents to resources or removing those links, and
 * querying resources by worker. Each action reads or writes through an injected manager. The two
 * link-changing actions then call the unit of work's Save to persist the change. Entities are
 * mapped or projected into contract types before they are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using ResourceContracts = LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Authorization applies to every action, which lets AddDocumentConnections read the caller's
    /// id from User.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class HfSetResourcesController : ControllerBase
    {
        private readonly IThfSetResursManager _resourcesManager;
        private readonly ITPaLinkFormClassificationManager _classificationManager;
        private readonly ITMnLinkMnemoResourceManager _linkMnemoResourceManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public HfSetResourcesController(IThfSetResursManager resourcesManager,
            ITPaLinkFormClassificationManager classificationManager,
            ITMnLinkMnemoResourceManager linkMnemoResourceManager,
            IUnitOfWork unitOfWork,
            IMapper mapper)
        {
            _resourcesManager = resourcesManager;
            _classificationManager = classificationManager;
            _linkMnemoResourceManager = linkMnemoResourceManager;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        [HttpGet]
        public ActionResult<IEnumerable<ResourceContracts.PaSetResurs>> Get()
        {
            var result = _resourcesManager.Get();
            // A null from the manager gives 404, while an empty list still maps to an empty 200
            // response.
            if (result != null) return _mapper.Map<List<ResourceContracts.PaSetResurs>>(result);
            return NotFound();
        }

        [HttpGet]
        [Route("GetDocumentParamsById/{acKey}")]
        public ResourceContracts.WoExDocumentParams GetDocumentParamsById(string acKey)
        {
            // Takes the first entry in the full list from Get whose key equals the route value.
            var item = _resourcesManager.Get().FirstOrDefault(x => x.AcKey == acKey);
            // The classification named "TFResursi" supplies the document type and classification
            // id, whichever resource is requested.
            var classification = _classificationManager.Get().FirstOrDefault(x => x.AcClassName == "TFResursi");
            // The resource key fills both key fields, its name becomes the ident, and the subject
            // stays empty.
            return new ResourceContracts.WoExDocumentParams()
            {
                AcKey = item.AcKey,
                AcKeyView = item.AcKey,
                Ident = item.AcName,
                Subject = string.Empty,
                DocType = classification.AcDocType,
                ClassificationId = classification.AnClassificationId
            };
        }

        [HttpGet]
        [Route("RemoveDocumentConnections/{documentQId:int}")]
        public bool RemoveDocumentConnections(int documentQId)
        {
            // Save runs only when Remove reports true, so a false result commits nothing here.
            var result = _linkMnemoResourceManager.Remove(documentQId);
            if (result) _unitOfWork.Save();
            return result;
        }

        [HttpPost]
        [Route("AddDocumentConnections/{acKey}")]
        public bool AddDocumentConnections(string acKey, [FromBody] int documentQId)
        {
            var item = _resourcesManager.Get().FirstOrDefault(x => x.AcKey == acKey);
            // The link stores the server's local time, the caller's id, the document id from the
            // body and the resource's AnQid.
            var itemToAdd = new TMnLinkMnemoResource()
            {
                AdTimeIns = DateTime.Now,
                AnUserIns = User.Id(),
                AnDocumentQid = documentQId,
                AnResourceOid = item.AnQid
            };
            var result = _linkMnemoResourceManager.Add(itemToAdd);
            _unitOfWork.Save();
            // Reports success when the returned link has a nonzero AnQid after Save.
            return result.AnQid != 0;
        }

        [HttpGet]
        [Route("GetWorkersResources/{acWorker?}")]
        public ActionResult<IEnumerable<ResourceContracts.SetResursLookup>> GetWorkersResources(string acWorker = "")
        {
            var result = _resourcesManager.GetWorkersResources(acWorker);
            // Keys are trimmed in the projection, so surrounding whitespace in stored keys is not
            // returned.
            return result.Select(x => new ResourceContracts.SetResursLookup
            {
                AcKey = x.AcKey.Trim(),
                Name = x.Name,
                QId = x.QId
            }).ToList();
        }

        /// <summary>
        /// The worker segment is optional; when it is omitted, an empty string is passed to the
        /// manager.
        /// </summary>
        [HttpGet]
        [Route("CheckIfResursWorkerExists/{acWorker?}")]
        public ActionResult<bool> CheckIfResursWorkerExists(string acWorker = "")
        {
            return _resourcesManager.CheckIfResursWorkerExists(acWorker);
        }
    }
}
