/*
 * Exposes the post-code search endpoint. It passes the search text, the optional country and the
 * caller's localization to the post-code manager, then maps each returned row to a code/name item.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Helpers;

namespace LanreVex.WebApi.Controllers.Poc.Post
{
    [Authorize]
    [ApiController]
    [Route("api/poc/post")]
    public class PocPostController : PocBaseController
    {
        private readonly IPocPostCodeManager _postCodeManager;

        public PocPostController(IPocPostCodeManager postCodeManager)
        {
            _postCodeManager = postCodeManager;
        }

        [HttpGet]
        [Route("find-post-code")]
        public List<PocPostCodeSearchItemDto> FindPostCode(string search, string country)
        {
            // The manager already orders and caps the rows, so no limit is applied here.
            var result = _postCodeManager.GetFiltered(search, country, User.Localization());
            return result.Select(x => new PocPostCodeSearchItemDto
            {
                PostCode = x.AcPost,
                Name = x.AcName
            }).ToList();
        }
    }
}
