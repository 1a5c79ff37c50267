/*
 * Provides authorized endpoints for payment methods: search lookup, moving to the next or previous
 * code, create, changing a code, and a listing that marks a document type's default. Reads go
 * through the payment-method manager; a code change goes through the v2 manager. Writes call
 * _unitOfWork.Save() only after the manager call has succeeded, so a failed create or code change
 * is not saved. Active state is kept as "T" or "F", and the lookup and list endpoints only return
 * rows marked "T". Exceptions in the write actions become a 400 whose body is the exception
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using AutoMapper;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;

namespace LanreVex.WebApi.Controllers.v2
{
    [Authorize]
    [ApiController]
    [Route("api/v2/payment-method")]
    public class PaymentMethodV2Controller : ControllerBase
    {
        private readonly IPaymentMethodManager _paymentMethodManager;
        private readonly IPaymentMethodV2Manager _paymentMethodV2Manager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IDocumentTypeManager _documentTypeManager;

        public PaymentMethodV2Controller(
            IPaymentMethodV2Manager paymentMethodV2Manager,
            IMapper mapper,
            IUnitOfWork unitOfWork,
            IPaymentMethodManager paymentMethodManager,
            IDocumentTypeManager documentTypeManager)
        {
            _paymentMethodManager = paymentMethodManager;
            _paymentMethodV2Manager = paymentMethodV2Manager;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
            _documentTypeManager = documentTypeManager;
        }

        [HttpGet]
        [Route("lookup")]
        public List<LookupResponse> LookupPaymentMethod(string search)
        {
            // Only active rows are offered, so inactive methods can't be picked from the lookup.
            var query = _paymentMethodManager.Get().Where(x => x.AcActive == "T");

            if (!string.IsNullOrEmpty(search))
            {
                // The third test matches the text as displayed, e.g. code "CA " and name " Cash"
                // give "CA - Cash", so a search for "CA - Cash" still finds the row even though it
                // is neither the code nor the name alone.
                query = query.Where(x => x.AcPayMethod.Contains(search) || 
                    x.AcName.Contains(search) ||
                    (x.AcPayMethod.Trim() + " - " + (x.AcName ?? string.Empty).Trim()).Contains(search));
            }

            var lookupResponse = query.Select(x => new LookupResponse()
            {
                Key = x.AcPayMethod,
                Value = x.AcName.Trim()
            }).ToList();

            return lookupResponse;
        }

        [HttpGet]
        [Route("neighbour")]
        public PaPaymentMethod GetNeighbour(string acPayMethod, bool isPrevious = false)
        {
            // Loads every method, active or not, sorted by code, so the neighbours follow code
            // order across the whole table.
            var paymentMethods = _paymentMethodManager.Get().OrderBy(x => x.AcPayMethod).ToList();
            var currentIndex = paymentMethods.FindIndex(x => x.AcPayMethod == acPayMethod);

            if (currentIndex == -1)
            {
                // An unknown code gives the same empty wrapper as running off either end of the
                // list, so callers can't tell the two cases apart.
                return new PaPaymentMethod() { PaymentMethod = null };
            }

            // For example, with codes A, B, C and acPayMethod B, isPrevious gives A and the
            // default gives C; asking for the next code after C gives index 3, which is out of
            // range.
            var neighbourIndex = isPrevious ? currentIndex - 1 : currentIndex + 1;

            if (neighbourIndex < 0 || neighbourIndex >= paymentMethods.Count)
            {
                return new PaPaymentMethod() { PaymentMethod = null };
            }

            var neighbour = paymentMethods[neighbourIndex];
            return _mapper.Map<PaPaymentMethod>(neighbour);
        }

        [HttpPost]
        public ActionResult<string> Create(PaPaymentMethod payMethod)
        {
            try
            {
                var toDb = _mapper.Map<LanreVex.WebApiDomain.Models.VHeSetPayMet>(payMethod);
                // A new method is always saved as not a POS terminal, whatever the request
                // carries.
                toDb.AcIsPosTerminal = "F";
                toDb.AcActive = payMethod.Active ? "T" : "F";

                var dbResponse = _paymentMethodManager.Create(toDb);
                _unitOfWork.Save();

                var mapped = _mapper.Map<PaPaymentMethod>(dbResponse);
                return Ok(mapped);
            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }
        }

        [HttpPost]
        [Route("change-code")]
        public ActionResult ChangeCode([FromBody] ChangePaymentMethodCodeRequest request)
        {
            try
            {
                // The null-conditional checks reject a missing body and either blank code with one
                // 400 before the manager is called.
                if (string.IsNullOrEmpty(request?.OldCode) || string.IsNullOrEmpty(request?.NewCode))
                {
                    return BadRequest("OldCode and NewCode are required");
                }
                
                var result = _paymentMethodV2Manager.ChangePaymentMethodCode(request.OldCode, request.NewCode);
                if (result)
                {
                    // Save runs only when the manager reports success; a false result returns 400
                    // without saving.
                    _unitOfWork.Save();
                    return Ok(new { success = true });
                }
                return BadRequest("Failed to change payment method code");
            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("list")]                                                                                        
        public List<PaymentMethodV2> List(string type, string docType)
        {
            string defaultPaymentMethod = null;
            if (!string.IsNullOrEmpty(docType))
            {
                defaultPaymentMethod = _documentTypeManager.GetAll(null).Select(s => new { s.AcPayMethod, s.AcDocType }).FirstOrDefault(x => x.AcDocType == docType)?.AcPayMethod;
            }

            var query = _paymentMethodManager.Get().Where(x => x.AcActive == "T");

            if (!string.IsNullOrEmpty(type))
            {
                query = query.Where(x => x.AcPaymentType == type);
            }

            // Trimmed text is sent in the response; an empty name becomes "", while an empty type
            // or slip type becomes null.
            var response = query.Select(x => new PaymentMethodV2()
            {
                Icon = x.AcIcon == null ? null : Convert.ToBase64String(x.AcIcon), 
                PaymentMethodId = x.AcPayMethod,
                Title = string.IsNullOrEmpty(x.AcName) ? "" : x.AcName.Trim(),
                Type = string.IsNullOrEmpty(x.AcPaymentType) ? null : x.AcPaymentType.Trim(),
                SlipType = string.IsNullOrEmpty(x.AcSlipType) ? null : x.AcSlipType.Trim(),
                IsDefault = x.AcPayMethod == defaultPaymentMethod
            })
                .ToList();

            return response;
        }
    }
}
