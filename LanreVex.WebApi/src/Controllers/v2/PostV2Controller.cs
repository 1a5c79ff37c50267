/*
 * Offers post-code endpoints behind SeltatixAuthorize: a search lookup, a batch check for codes
 * that don't exist, and creation. The lookup passes the search text, the country and the caller's
 * localization from the claims to the lookup manager, then reduces each match to a key/value pair.
 * The batch check and creation both go through the post manager. Creation saves through the unit
 * of work and returns the mapped entity, or a 400 carrying the exception message.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Controllers.v2
{
    [SeltatixAuthorize]
    [ApiController]
    [Route("api/v2/post")]
    public class PostV2Controller : ControllerBase
    {
        private readonly IVHeLookPostCodeManager _vHeLookPostCodeManager;
        private readonly IPostManager _postManager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public PostV2Controller(IVHeLookPostCodeManager vHeLookPostCodeManager, 
            IPostManager postManager, 
            IMapper mapper, IUnitOfWork unitOfWork)
        {
            _vHeLookPostCodeManager = vHeLookPostCodeManager;
            _postManager = postManager;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
        }

        [HttpGet]
        [Route("post-code-lookup")]
        public List<LookupResponse> FindPostCode(string search, string country)
        {
            var response = _vHeLookPostCodeManager.GetFiltered(search, country, UserClaimsHelper.Localization(User));

            // Key carries the post code and Value its name, the same pair shape the other v2
            // lookup endpoints use.
            var lookupResponse = response.Select(x => new LookupResponse()
            {
                Key = x.AcPost,
                Value = x.AcName
            }).ToList();

            return lookupResponse;
        }

        [HttpPost]
        [Route("post-codes-exists")]
        public IEnumerable<string> FindNonExistingPostCodes(IEnumerable<string> postCodes)
        {
            var nonExistingPostCodes = new List<string>();
            // Makes one GetById call per code, in input order; a missing code listed twice is
            // reported twice.
            foreach(var zip in postCodes)
            {
               var dbModel = _postManager.GetById(zip);
               if(dbModel == null)
                {
                    nonExistingPostCodes.Add(zip);
                }
            }
            return nonExistingPostCodes;
        }

        [HttpPost]
        public ActionResult<PaPost> Create(PaPost post)
        {
            try
            {
                var toDb = _mapper.Map<THeSetPostCode>(post);
                var dbResponse = _postManager.Create(toDb);
                // A null municipality code on the created entity is replaced with an empty string
                // before Save and mapping, so the response never carries null there.
                dbResponse.AcMunicipCode = dbResponse.AcMunicipCode != null ? dbResponse.AcMunicipCode : string.Empty;
                _unitOfWork.Save();
                var mapped = _mapper.Map<PaPost>(dbResponse);

                return Ok(mapped);
            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }
        }
    }
}
