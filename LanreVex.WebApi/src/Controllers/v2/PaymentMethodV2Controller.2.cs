/*
 * Exposes v2 HTTP endpoints for payment methods: a search lookup, stepping to the previous or next
 * method in code order, creation, code renaming, and a list that marks the default method for a
 * document type. Reads go through the v1 payment method manager, and only the code change goes
 * through the v2 manager. Create and ChangeCode stage their changes through the managers and
 * commit them with one _unitOfWork.Save call afterwards. Active rows are recognised by the string
 * flag "T" in every filter here.
 */
using System.Linq.Expressions;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain;
using Interf = LanreVex.WebApiDomain.Managers.Interfaces;
using Impl = LanreVex.WebApiDomain.Managers.Implementations;

namespace LanreVex.WebApi.Controllers.v2;

[Authorize]
[ApiController]
[Route("api/v2/payment-method")]
public class PaymentMethodV2Controller:ControllerBase
{
    /// <summary>
    /// Used for every read and for Create; the v2 manager below is used only for the code change.
    /// </summary>
    private readonly Interf.IPaymentMethodManager _paymentMethodManager;
    private readonly Interf.v2.IPaymentMethodV2Manager _paymentMethodV2Manager;
    private readonly IMapper _mapper;
    /// <summary>
    /// Commits what the managers staged; nothing in this controller is persisted until Save is
    /// called.
    /// </summary>
    private readonly IUnitOfWork _unitOfWork;
    private readonly Interf.IDocumentTypeManager _documentTypeManager;

    public PaymentMethodV2Controller(Interf.v2.IPaymentMethodV2Manager paymentMethodV2Manager, IMapper mapper, IUnitOfWork unitOfWork, Interf.IPaymentMethodManager paymentMethodManager, Interf.IDocumentTypeManager documentTypeManager)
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
        // Only methods whose AcActive is "T" are offered; any other value, including "F", is left
        // out.
        var filtered = _paymentMethodManager.Get()
            .Where(x => x.AcActive == "T");
        
        // A null or empty search returns every active method; otherwise a method matches when its
        // code or its name contains the text.
        if (!string.IsNullOrEmpty(search))
        {
            filtered = filtered.Where(x => x.AcPayMethod.Contains(search) || x.AcName.Contains(search));
        }
        
        return filtered
            .Select(x => new LookupResponse
            {
                Key = x.AcPayMethod,
                Value = x.AcName.Trim()
            })
            .ToList();
    }

    /// <summary>
    /// Returns the method just before or after acPayMethod in ascending code order. Inactive
    /// methods are included because no AcActive filter is applied.
    /// </summary>
    [HttpGet]
    [Route("neighbour")]
    public PaPaymentMethod GetNeighbour(string acPayMethod, bool isPrevious = false)
    {
        // The whole table is loaded and sorted in memory so that FindIndex can work on positions.
        var paymentMethods = _paymentMethodManager.Get().OrderBy(x => x.AcPayMethod).ToList();
        
        var index = paymentMethods.FindIndex(x => x.AcPayMethod == acPayMethod);
        // An unknown code yields an empty PaPaymentMethod with PaymentMethod set to null, not an
        // error status.
        if (index == -1)
        {
            return new PaPaymentMethod
            {
                PaymentMethod = null
            };
        }
        
        // With codes A, B, C and acPayMethod C, next gives index 3, which equals Count and falls
        // into the empty result below, while previous gives B.
        var neighborIndex = isPrevious ? index - 1 : index + 1;
        if (neighborIndex < 0 || neighborIndex >= paymentMethods.Count)
        {
            return new PaPaymentMethod
            {
                PaymentMethod = null
            };
        }
        
        var neighborMethod = paymentMethods[neighborIndex];
        return _mapper.Map<PaPaymentMethod>(neighborMethod);
    }

    [HttpPost]
    public ActionResult<string> Create(PaPaymentMethod payMethod)
    {
        try
        {
            // AcIsPosTerminal is always forced to "F", and the boolean Active is turned into the
            // "T"/"F" flag that the lookups filter on.
            var model = _mapper.Map<Models.VHeSetPayMet>(payMethod);
            model.AcIsPosTerminal = "F";
            model.AcActive = payMethod.Active ? "T" : "F";
            var created = _paymentMethodManager.Create(model);
            // Save runs after Create so the returned mapping reflects the created entity; any
            // exception becomes a 400 carrying only its message.
            _unitOfWork.Save();

            return Ok(_mapper.Map<PaPaymentMethod>(created));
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
            // The null-conditional checks also catch a missing body, so request is known to be
            // non-null below.
            if (string.IsNullOrEmpty(request?.OldCode) || string.IsNullOrEmpty(request?.NewCode))
            {
                return BadRequest("OldCode and NewCode are required");
            }
            
            var success = _paymentMethodV2Manager.ChangePaymentMethodCode(request.OldCode, request.NewCode);
            // Save is called only when the manager reports success, so a rejected rename commits
            // nothing.
            if (success)
            {
                _unitOfWork.Save();
                return Ok(new { Success = true });
            }
            
            return BadRequest("Failed to change payment method code");
        }
        catch (Exception ex)
        {
            return BadRequest(ex.Message);
        }
    }

    /// <summary>
    /// Lists active methods, optionally filtered by AcPaymentType, and flags the one set as default
    /// for docType.
    /// </summary>
    [HttpGet]
    [Route("list")]
    public List<PaymentMethodV2> List(string type, string docType)
    {
        string defaultPaymentMethod = null;
        // When docType is empty, defaultPaymentMethod stays null, so no method that has a code is
        // flagged as default.
        if (!string.IsNullOrEmpty(docType))
        {
            // All document types are fetched and the first one whose AcDocType equals docType
            // supplies its AcPayMethod; an unknown docType also leaves the default null.
            defaultPaymentMethod = _documentTypeManager.GetAll(docType: null)
                .Select(s => new
                {
                    s.AcPayMethod,
                    s.AcDocType
                })
                .FirstOrDefault(x => x.AcDocType == docType)?.AcPayMethod;
        }
        
        var filtered = _paymentMethodManager.Get()
            .Where(x => x.AcActive == "T");
        
        if (!string.IsNullOrEmpty(type))
        {
            filtered = filtered.Where(x => x.AcPaymentType == type);
        }
        
        return filtered
            .Select(x => new PaymentMethodV2
            {
                Icon = x.AcIcon == null ? null : Convert.ToBase64String(x.AcIcon),
                PaymentMethodId = x.AcPayMethod,
                Title = string.IsNullOrEmpty(x.AcName)?"":x.AcName.Trim(),
                Type = string.IsNullOrEmpty(x.AcPaymentType) ? null : x.AcPaymentType.Trim(),
                SlipType = string.IsNullOrEmpty(x.AcSlipType) ? null : x.AcSlipType.Trim(),
                IsDefault = x.AcPayMethod == defaultPaymentMethod
            })
            .ToList();
    }
}
