/*
 * Backs a warehouse typeahead. The subject manager supplies warehouses, optionally only
 * stock-managed ones, and an optional search narrows them by code substring. At most the helper's
 * take limit are then turned into value/label pairs.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Controllers.Poc.ReceivedBill;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApi.Contracts.v2.ReceivedBill;

namespace LanreVex.WebApi.Controllers.Poc.Warehouse
{
    [Authorize]
    [ApiController]
    [Route("api/poc/warehouse")]
    public class PocWarehouseController : PocBaseController
    {
        private readonly ISubjectManager _subjectManager;

        public PocWarehouseController(ISubjectManager subjectManager)
        {
            _subjectManager = subjectManager;
        }

        [HttpGet]
        [Route("warehouse-lookup")]
        public List<ValueLabelDto<string>> WarehouseLookup(string search, bool stockManageOnly = false)
        {
            var undList = _subjectManager
                                .GetWarehouses(stockManageOnly);
            if (!string.IsNullOrEmpty(search))
            {
                undList = undList.Where(x => x.AcSubject.Contains(search));
            }

            // Take runs before Select, so the cap counts warehouses. For example, code W01 with
            // name " Main " gives the label "W01  - Main", and with no name gives "W01 " with a
            // trailing space.
            return undList
                .Take(TypeaheadHelper.MaxFilterTake)
                .Select(x => new ValueLabelDto<string>() { Value = x.AcSubject, Label = $"{x.AcSubject} {(string.IsNullOrEmpty(x.AcName2) ? string.Empty : $" - {x.AcName2.Trim()}")}" })
                .ToList();
        }
    }
}
