/*
 * Serves two GET endpoints that turn supplier records from the subject manager into
 * SupplierLookupItem responses, and callers must pass ASP.NET Core authorization. Both endpoints
 * pass their string argument to GetFilteredSuppliers and copy the same fields. The name is
 * trimmed, and a null or empty name becomes an empty string. find-supplier returns every record
 * the filter yields, while get-by-id keeps only an exact subject-code match.
 */
using Microsoft.AspNetCore.Authorization; 
using Microsoft.AspNetCore.Mvc; 
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers; 
using LanreVex.WebApi.Security; 
using LanreVex.WebApiDomain.Managers.Interfaces; 
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic; 
using System.Linq; 
using System.Security.Claims; 

namespace LanreVex.WebApi.Controllers.v2
{
    [Authorize]
    [ApiController]
    [Route("api/v2/supplier")]
    public class PocSupplierController : ControllerBase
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
            // This field mapping is repeated in GetById, so a field added or changed here must be
            // changed there too, or the two endpoints will return different shapes.
            var result = _subjectManager.GetFilteredSuppliers(search)
                .Select(x =>
                 new SupplierLookupItem
                 {
                     SupplierId = x.AcSubject,
                     Name = string.IsNullOrEmpty(x.AcName2) ? string.Empty : x.AcName2.Trim(),
                     Address = x.AcAddress,
                     PostalCode = x.AcPost,
                     RabateSupplier = x.AnSuppDiscount,
                     WayOfSaleSupplier = x.AcSuppSaleMet,
                     PaymentMethod = x.AcPayMethod,
                     PaymentMethodSupplier = x.AcSuppPayMet,
                     SuppDelivery = x.AcSuppDelivery,
                     SuppParityPost = x.AcSuppParityPost,
                     DaysForPaymentSupplier = x.AnSuppPayDays,
                     Payer = x.AcPayerS,

                 })
                .ToList();

            return result;
        }

        [HttpGet]
        [Route("get-by-id")]
        public SupplierLookupItem GetById(string id)
        {
            // The id is used as the search term, and the results are then narrowed with an
            // ordinal, case-sensitive equality on AcSubject, so a partial match is not returned.
            var supp = _subjectManager
                .GetFilteredSuppliers(id)
                .FirstOrDefault(x => x.AcSubject == id);

            // Returning null from an API action makes ASP.NET Core answer with 204 No Content by
            // default, not 404.
            if (supp == null)
                return null;

            var result = new SupplierLookupItem
            {
                SupplierId = supp.AcSubject,
                Name = string.IsNullOrEmpty(supp.AcName2) ? string.Empty : supp.AcName2.Trim(),
                Address = supp.AcAddress,
                PostalCode = supp.AcPost,
                RabateSupplier = supp.AnSuppDiscount,
                WayOfSaleSupplier = supp.AcSuppSaleMet,
                PaymentMethod = supp.AcPayMethod,
                PaymentMethodSupplier = supp.AcSuppPayMet,
                SuppDelivery = supp.AcSuppDelivery,
                SuppParityPost = supp.AcSuppParityPost,
                DaysForPaymentSupplier = supp.AnSuppPayDays,
                Payer = supp.AcPayerS,
            };

            return result;
        }
    }
}
