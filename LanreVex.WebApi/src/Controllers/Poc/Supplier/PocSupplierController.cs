/*
 * Serves the supplier search endpoint. The subject manager supplies the filtered suppliers, and
 * each one is mapped to a lookup item with its id, trimmed secondary name, address and postal
 * code.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Controllers.Poc.ReceivedBill;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApi.Contracts.v2;

namespace LanreVex.WebApi.Controllers.Poc.Supplier
{
    [Authorize]
    [ApiController]
    [Route("api/poc/supplier")]
    public class PocSupplierController : PocBaseController
    {
        private readonly ISubjectManager _subjectManager;

        public PocSupplierController(ISubjectManager subjectManager)
        {
            _subjectManager = subjectManager;
        }

        [HttpGet]
        [Route("find-supplier")]
        public List<SupplierLookupItem> FindSupplier(string search)
        {
            var result = _subjectManager.GetFilteredSuppliers(search);
            // No count limit is applied here, so any cap comes from GetFilteredSuppliers. Name
            // falls back to an empty string when AcName2 is null or empty.
            return result.Select(x => new SupplierLookupItem
            {
                SupplierId = x.AcSubject,
                Name = string.IsNullOrEmpty(x.AcName2) ? string.Empty : x.AcName2.Trim(),
                Address = x.AcAddress,
                PostalCode = x.AcPost,
                TaxNumber = "???"
            }).ToList();
        }
    }
}
