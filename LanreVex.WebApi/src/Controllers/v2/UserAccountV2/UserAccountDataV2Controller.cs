/*
 * Serves user-account reads and lookups under api/v2/user-account/data. Each action first asks
 * IUserAccountV2Service.CanAccess and answers 403 Forbid when it returns false, then hands off the
 * work. Settings, info and the paged user list come from IUserAccountDataV2Service, and the
 * contact and tax-id checks come from IUserAccountV2Service. The two lookups read ISubjectManager
 * and ITHeSetSubjContactManager directly and shape the rows themselves. Apart from the four
 * injected dependencies, nothing is kept between requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts.v2.UserV2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers.v2.UserAccountV2
{
    [SeltatixAuthorize]
    [ApiController]
    [Route("api/v2/user-account/data")]
    public class UserAccountDataV2Controller : ControllerBase
    {
        private readonly ISubjectManager _subjectManager;
        private readonly ITHeSetSubjContactManager _setSubjContactManager;
        private readonly IUserAccountV2Service _userAccountService;
        private readonly IUserAccountDataV2Service _userAccountDataService;
        public UserAccountDataV2Controller(
            ISubjectManager subjectManager,
            ITHeSetSubjContactManager setSubjContactManager,
            IUserAccountV2Service userAccountService,
            IUserAccountDataV2Service userAccountDataService
        )
        {
            _subjectManager = subjectManager;
            _setSubjContactManager = setSubjContactManager;
            _userAccountService = userAccountService;
            _userAccountDataService = userAccountDataService;
        }

        [HttpGet]
        public ActionResult<UserSettings> Get(int? id)
        {
            if (!_userAccountService.CanAccess())
                return Forbid();

            // A missing id query value returns the default settings rather than a 400, so one
            // route serves both a blank template and a stored user's settings.
            if (!id.HasValue)
            {
                return Ok(_userAccountDataService.GetDefaultUserSettings());
            }
            else
            {
                return Ok(_userAccountDataService.GetUserSettings(id.Value));
            }
        }

        [HttpGet("info")]
        public ActionResult<UserInfo> GetInfo(int id)
        {
            if (!_userAccountService.CanAccess())
                return Forbid();

            return Ok(_userAccountDataService.GetUserInfo(id));
        }
        
        [HttpPost("list")]
        public ActionResult<PagedResult<UserListItem>> List([FromBody] UserListFilter dto)
        {
            if (!_userAccountService.CanAccess())
                return Forbid();

            return Ok(_userAccountDataService.GetUserList(dto));
        }
        
        [HttpPost("validate-contact-available")]
        public ActionResult<SeltatixResponse> ValidateContactAvailable(int? qId)
        {
            if (!_userAccountService.CanAccess())
                return Forbid();
            
            // A null or empty message from the service means the contact is available; any other
            // text is the reason it is not.
            var errorMessage = _userAccountService.VerifyUserContactAvailable(qId);
            
            if (string.IsNullOrEmpty(errorMessage))
                return new SeltatixResponse(true);
        
            // The message is wrapped in an anonymous object, so callers read it from the payload's
            // errorMessage property, while the response flag only says false.
            return new SeltatixResponse<object>(false)
            {
                Payload = new { errorMessage },
            };            
        }
        
        [HttpPost("validate-tax-id")]
        public ActionResult<SeltatixResponse> ValidateTaxId(UserAccountValidateVatNumber dto)
        {
            if (!_userAccountService.CanAccess())
                return Forbid();
            
            // Only dto.TaxId is passed on, and the service's boolean becomes the response's
            // success flag unchanged.
            return new SeltatixResponse(_userAccountService.VerifyTaxId(dto.TaxId));
        }
        
        [HttpGet("subject-lookup")]
        public ActionResult SubjectLookup(string search)
        {
            if (!_userAccountService.CanAccess())
                return Forbid();

            // Passing null as the second filter leaves the search text as the only narrowing
            // argument. Each buyer is flattened to an anonymous row, and ToList materialises the
            // rows before Ok serialises them.
            var subjects = _subjectManager.GetFilteredBuyers(search, null)
                .Select(x => new
                {
                    Id = x.AcSubject,
                    Company = x.AcSubject, 
                    Name = x.AcName2,
                    Address = x.AcAddress,
                    PostalCode = x.AcPost,
                    TaxId = (int)UserClaimsHelper.Localization(User) == 1 ? x.AcPin: x.AcCode
                })
                .ToList();

            return Ok(subjects);
        }

        [HttpGet("contact-lookup")]
        public ActionResult<List<ValueLabelDtoV2<int>>> GetContactsBySubject(string subjectId, string searchTerm)
        {
            if (!_userAccountService.CanAccess())
                return Forbid();

            // Declaring the variable as IEnumerable makes the later Where and Select bind to LINQ
            // to Objects over the returned sequence.
            IEnumerable<THeSetSubjContact> queryable = _setSubjContactManager.GetContactsBySubject(subjectId);

            if (!string.IsNullOrEmpty(searchTerm))
            {
                // Both sides are lowered, so matching ignores case and succeeds when the text
                // appears anywhere in AcContact. For example, searchTerm "les" keeps a contact
                // labelled "SALES Dept".
                queryable = queryable
                    .Where(x => string.IsNullOrEmpty(searchTerm) || x.AcContact.ToLower().Contains(searchTerm.ToLower()));
            }

            // Each contact becomes a value/label pair with AnQid as the value, returned as a plain
            // list rather than through Ok.
            return queryable.Select(x => new ValueLabelDtoV2<int>
            {
                Value = x.AnQid,
                Label = x.AcContact
            })
                .ToList();
        }

    }
}
