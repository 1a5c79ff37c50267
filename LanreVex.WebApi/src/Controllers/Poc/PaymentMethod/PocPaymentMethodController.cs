/*
 * Returns active payment methods as label/value items for a lookup. It keeps only rows whose
 * active flag is "T", and when search text is given, only those whose code or name contains it. No
 * count limit is applied, so every match is returned.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers.Poc.PaymentMethod
{
    [Authorize]
    [ApiController]
    [Route("api/poc/payment-method")]
    public class PocPaymentMethodController : PocBaseController
    {
        private readonly IPaymentMethodManager _paymentMethodManager;

        public PocPaymentMethodController(IPaymentMethodManager paymentMethodManager)
        {
            _paymentMethodManager = paymentMethodManager;
           
        }

        [HttpGet]
        [Route("lookup")]
        public List<PocLabelValueItem> LookupPaymentMethod(string search)
        {
            // The active filter is applied first and in every case, so inactive methods never
            // appear, even for an exact code search.
            var query = _paymentMethodManager.Get().Where(x => x.AcActive == "T");


            if (!string.IsNullOrEmpty(search))
                query = query.Where(x => x.AcPayMethod.Contains(search) || x.AcName.Contains(search));


            var result = query.Select(x => new PocLabelValueItem
            {
                Value = x.AcPayMethod,
                Label = x.AcName.Trim()
            }).ToList();

            return result;
        }
    }
}
