/*
 * Provides read-only settings and lookup endpoints for the documentation area. These cover the
 * default values, a searchable list of document types, a searchable classification list and the
 * full classification set shaped for a tree view. Each action checks CanAccess, then reads through
 * a manager and shapes the data. Defaults are mapped with AutoMapper, while the lookups use LINQ
 * projections with ToListAsync.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Security;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApi.Controllers.v2.Documentation
{
    [SeltatixAuthorize]
    [Route("api/v2/documentation/settings")]
    [Microsoft.AspNetCore.Mvc.ApiController]
    public class DocumentationSettingsV2Controller : ControllerBase
    {
        private readonly IVMnDefaultManager _vMnDefaultManager;
        private readonly IMapper _mapper;
        private readonly IUserAuthV2Service _userAuthService;
        private readonly IDocumentTypeManager _documentTypeManager;
        private readonly IClassificationManager _classificataionManager;
        public DocumentationSettingsV2Controller(IMapper mapper
            , IVMnDefaultManager vMnDefaultManager
            , IUserAuthV2Service userAuthService
            , IDocumentTypeManager documentTypeManager
            , IClassificationManager classificataionManager)
        {
            _mapper = mapper;
            _vMnDefaultManager = vMnDefaultManager;
            _userAuthService = userAuthService;
            _documentTypeManager = documentTypeManager;
            _classificataionManager = classificataionManager;
        }

		[HttpGet]
        [Route("defaults")]
        public ActionResult<Defaults> GetDefaults()
        {
            if (!CanAccess())
                return Forbid();

            // Whatever _vMnDefaultManager.Get returns is mapped as a whole into the Defaults
            // contract.
            return this._mapper.Map<Defaults>(this._vMnDefaultManager.Get());
        }


        [HttpGet("doc-types-lookup")]
        public async Task<ActionResult<List<ValueLabelDtoV2<string>>>> DocTypesLookup(string search)
        {
            if (!CanAccess())
                return Forbid();

            // Entities are not tracked by the context, since the rows are only projected into
            // DTOs.
            var docTypes = _documentTypeManager.GetDocumentTypes().AsNoTracking();

            // A null or empty search returns every document type. Otherwise a row matches when
            // either its code or its name contains the text; for example, search "INV" keeps a
            // type whose code or name includes INV.
            if (!string.IsNullOrEmpty(search))
            {
                docTypes = docTypes.Where(x => x.AcDocType.Contains(search) || x.AcName.Contains(search));
            }

            var result = await docTypes.Select(x => new ValueLabelDtoV2<string>()
            {
                Value = x.AcDocType,
                Label = x.AcName
            }).ToListAsync();

            return result;
        }

        [HttpGet("classification-lookup")]
        public async Task<ActionResult<List<ClassificationDtoV2>>> ClassificationLookup(string search)
        {
            if (!CanAccess())
                return Forbid();

            var query = _classificataionManager.Get().AsNoTracking();

            if (!string.IsNullOrEmpty(search))
            {
                // Matches on classification code or description, the same pattern as the document
                // type lookup.
                query = query.Where(x => x.AcType.Contains(search) || x.AcTypeDesc.Contains(search));
            }

            var result = await query.Select(x => new ClassificationDtoV2()
            {
                Id = x.AnQid,
                Type = x.AcType,
                TypeDesc = x.AcTypeDesc,
                ValidValue = x.AnValidValue,
                ValidType = x.AcValidType
            }).ToListAsync();

            return result;
        }

        [HttpGet("classification-tree-lookup")]
        public async Task<ActionResult<List<TreeDisplayDto>>> ClassificationTreeLookup()
        {
            if (!CanAccess())
                return Forbid();

            var query = _classificataionManager.Get().AsNoTracking();

            // Returns every classification as a flat list. Each row carries its parent through
            // AnTopId, and no nesting is built here.
            var result = await query.Select(x => new TreeDisplayDto()
            {
                Id = x.AnQid,
                ParentId = x.AnTopId,
                Description = x.AcTypeDesc,
                Code = x.AcType
            }).ToListAsync();

            return result;
        }

        private bool CanAccess()
        {
            // Stricter than the checks in the document attachment and connection controllers.
            // Holding any granule denies access outright, and otherwise read rights on SIFPROG are
            // required.
            return !this._userAuthService.HasAnyGranule() && this._userAuthService.CanRead("SIFPROG");
        }
    }
}
