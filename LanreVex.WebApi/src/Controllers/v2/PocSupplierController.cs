/*
 * Exposes two authenticated GET endpoints that turn supplier records from the subject manager into
 * SupplierLookupItem results. One returns every search match, and the other returns a single
 * supplier by id along with its email. Both go through GetFilteredSuppliers and copy fields one to
 * one, trimming the second name and using an empty string when it is null or empty.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Controllers.v2;

[Authorize]
[ApiController]
[Route("api/v2/supplier")]
public class PocSupplierController : ControllerBase
{
    private readonly ISubjectManager _subjectManager;
    private readonly ISubjectContactAddressManager _subjectContactAddressManager;

    public PocSupplierController(ISubjectManager subjectManager, ISubjectContactAddressManager subjectContactAddressManager)
    {
        _subjectManager = subjectManager;
        _subjectContactAddressManager = subjectContactAddressManager;
    }

    [HttpGet]
    [Route("find-supplier")]
    public List<SupplierLookupItem> FindSupplier(string search)
    {
        // Every match is mapped the same way as in GetById, except that Email is left unset, so
        // search results need no contact lookup per row.
        return _subjectManager.GetFilteredSuppliers(search)
            .Select(x => new SupplierLookupItem()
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
                Payer = x.AcPayerS
            }).ToList();
    }

    [HttpGet]
    [Route("get-by-id")]
    public SupplierLookupItem GetById(string id)
    {
        // The id is used as the filter term, and FirstOrDefault then keeps only a record whose
        // AcSubject equals the id exactly, with case-sensitive ordinal comparison.
        var x = _subjectManager.GetFilteredSuppliers(id).FirstOrDefault(x => x.AcSubject == id);
        if (x == null)
        {
            // With the default output formatters, a null result is sent as 204 No Content.
            return null;
        }
        // Runs only after a supplier is found, and a missing email becomes an empty string.
        var email = _subjectContactAddressManager.GetEmail(id) ?? string.Empty;
        return new SupplierLookupItem()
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
            Email = email
        };
    }
}
