/*
 * Serves a paged, filtered list of POS move receipts under api/PosMoveReceipt. The request is
 * first prepared for sorting, then the manager builds a query from it. The controller counts,
 * pages, maps and sums that one query into a single response. The mapper gets the caller's
 * localization from claims.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class PosMoveReceiptController : ControllerBase
    {
        private readonly AppSettings  _appSettings;
        private readonly IPosMoveReceiptManager _posMoveReceiptManager;
        private readonly IMapper _mapper;

        public PosMoveReceiptController(IOptions<AppSettings> appSettings, IPosMoveReceiptManager posMoveReceiptManager, IMapper mapper)
        {
            _appSettings = appSettings.Value;
            _posMoveReceiptManager = posMoveReceiptManager;
            _mapper = mapper;
        }

        [HttpGet]
        public ActionResult<PagedResultCashReg<PosMoveReceiptListResponse>> Get([FromQuery] PosMoveReceiptListRequest data)
        {
            // Runs before the manager builds the query, with the AcKey column name passed in, so
            // the sort settings on data are in place before Get and Paginate read them.
            data.PrepareSort(nameof(VHePosmoveReceipt.AcKey));

            var query = _posMoveReceiptManager.Get(data);

            // TotalItems and SumAmount are taken over the whole filtered query, not the page.
            // Clients therefore get the full count and the total of AnForPay, while Items holds
            // only the requested page.
            return new PagedResultCashReg<PosMoveReceiptListResponse>()
            {
                TotalItems = query.Count(),
                Items = _mapper.Map<List<PosMoveReceiptListResponse>>(query.Paginate(data), opt => opt.Items[AutomapperOptVariables.Localization] = UserClaimsHelper.Localization(User)),
                SumAmount = query.Sum(s => s.AnForPay)
            };
        }
    }
}
