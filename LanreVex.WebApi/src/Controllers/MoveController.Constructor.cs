/*
 * Provides the constructor of an ASP.NET Core API controller whose route template
 * "api/[controller]" resolves to "api/Move". [Authorize] means only authenticated callers reach
 * it, and [ApiController] makes the framework reject invalid model state with a 400 response
 * before an action runs. When the framework activates the controller, the dependency-injection
 * container supplies every constructor parameter. The constructor copies each one, unchanged, into
 * a readonly field of the same purpose; it unwraps only the settings options to their value.
 * Because the class is partial, members from all of its declarations share these fields for the
 * life of one controller instance, which by default lasts for one request.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using NLog;
using NLog.Config;
using NLog.Targets;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApi.Contracts.Enums;
using Microsoft.AspNetCore.Authorization;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using SELTATIX.Contracts.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LanreVex.WFClient.Interfaces;
using System.Xml.Linq;
using SELTATIX.Exports;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public partial class MoveController : ControllerBase
    {
        /// <summary>
        /// Every field here is readonly, so it can be assigned only in a constructor or a field
        /// initializer. After construction, each field keeps the instance the container supplied
        /// for as long as this controller object lives, and every member of the partial class reads
        /// that same reference.
        /// </summary>
        private readonly ITheMoveManager _theMoveManager;
        private readonly ITheMoveItemManager _theMoveItemManager;
        private readonly ITPaUserTemplateManager _tPaUserTemplateManager;
        private readonly ITHeMoveFiscalisationManager _tHeMoveFiscalisationManager;
        private readonly IVHeBuyerTypeLookupManager _vHeBuyerTypeLookupManager;
        private readonly IVHeBuyerCostCenterTypeLookupManager _vHeBuyerCostCenterTypeLookupManager;
        private readonly IDocTypeStatusManager _docTypeStatusManager;
        private readonly ITPaSysParamManager _tPaSysParamManager;
        private readonly ITPaWorkflowDefinitionManager _tPaWorkflowDefinitionManager;
        private readonly IWFApiPrintingClient _wFApiPrintingClient;
        /// <summary>
        /// Held beside the many manager fields. The constructor stores whatever instance the
        /// container supplies and does not wire it to those managers.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;
        private readonly ILogger<AuthenticationController> _logger;
        private readonly ISessionCache _sessionCache;
        private readonly ITmnDocumentManager _tmnDocumentManager;
        private readonly IAuthorizationManager _authorizationManager;
        /// <summary>
        /// Holds the settings object itself, not the IOptions wrapper it arrives in. It is the only
        /// field whose type differs from that of its constructor parameter.
        /// </summary>
        private readonly AppSettings _appSettings;
        private readonly ICashRegManager _cashRegManager;
        private readonly IDocTextManager _docTextManager;
        private readonly IDocTypeManager _docTypeManager;
        private readonly IDocumentTypeManager _documentTypeManager;
        private readonly IWFApiFiscalizationClient _fiscalizationClient;
        private readonly ILinkMoveMove _linkMoveMove;
        private readonly IMeasurementUnitManager _measurementUnitManager;
        private readonly IPAASApiDocumentClient _pAASApiDocumentClient;
        private readonly IPaymentMethodManager _paymentMethodManager;
        private readonly ISubjectManager _subjectManager;
        private readonly ITHeLinkMoveItemMoveItemManager _tHeLinkMoveItemMoveItemManager;
        private readonly ITHeLinkMoveItemOrderItemManager _tHeLinkMoveItemOrderItemManager;
        private readonly ITHeLinkPayFgnTransMoveManager _tHeLinkPayFgnTransMoveManager;
        private readonly ITHeMoveEinvoiceManager _tHeMoveEinvoiceManager;
        private readonly ITHeMoveItemSerialNoManager _tHeMoveItemSerialNoManager;
        private readonly ITHeMoveTipFiscalisationManager _tHeMoveTipFiscalisationManager;
        private readonly ITheOrderItemManager _tHeOrderItemManager;
        private readonly ITHeOrderItemSerialNoManager _tHeOrderItemSerialNoManager;
        private readonly ITHePayOrderManager _tHePayOrderManager;
        private readonly ITHeRefundManager _tHeRefundManager;
        private readonly ITPaLogManager _tPaLogManager;
        private readonly ITPaSetDocTypeHeManager _tPaSetDocTypeHeManager;
        private readonly ITPaSysParamSysManager _tPaSysParamSysManager;
        /// <summary>
        /// Typed as the concrete TaskController class, not an interface. The container must be able
        /// to build that class itself, or activating MoveController fails before any action runs.
        /// </summary>
        private readonly TaskController _taskController;
        private readonly ITaxManager _taxManager;
        private readonly ITheOrderManager _theOrderManager;
        private readonly ITheSetParam2Manager _theSetParam2Manager;
        private readonly ISysUserManager _userManager;
        private readonly IVHeMoveOutManager _vHeMoveOutManager;
        private readonly IVHeMoveOutPosManager _vHeMoveOutPosManager;
        private readonly IVHeSetDocAttachM2Manager _vHeSetDocAttachM2Manager;
        private readonly IVHeSetPayRefTemplateManager _vHeSetPayRefTemplateManager;
        private readonly IVHeViewDocAdvanceManager _vHeViewDocAdvanceManager;
        private readonly IVHeViewDocMoveManager _vHeViewDocMoveManager;
        private readonly IVRwInventoryLinkManager _vRwInventoryLinkManager;
        private readonly IVpaSysParamManager _vpaSysParamManager;

        /// <summary>
        /// The container calls this when it activates the controller. It must be able to resolve
        /// all 53 parameters; one unresolvable type throws during activation, and no action is
        /// invoked. The body only assigns fields: it performs no validation, no I/O and no calls
        /// other than reading the options value. Constructing the controller therefore costs
        /// nothing beyond what the container spends creating the dependencies. The parameter list
        /// must stay aligned with the field list, since each field is filled from its matching
        /// parameter.
        /// </summary>
        public MoveController(ITheMoveManager theMoveManager,
            ITheMoveItemManager theMoveItemManager,
            ITPaUserTemplateManager tPaUserTemplateManager,
            ITHeMoveFiscalisationManager tHeMoveFiscalisationManager,
            IVHeBuyerTypeLookupManager vHeBuyerTypeLookupManager,
            IVHeBuyerCostCenterTypeLookupManager vHeBuyerCostCenterTypeLookupManager,
            IDocTypeStatusManager docTypeStatusManager,
            ITPaSysParamManager tPaSysParamManager,
            ITPaWorkflowDefinitionManager tPaWorkflowDefinitionManager,
            IWFApiPrintingClient wFApiPrintingClient,
            IUnitOfWork unitOfWork,
            IMapper mapper,
            ILogger<AuthenticationController> logger,
            ISessionCache sessionCache,
            ITmnDocumentManager tmnDocumentManager,
            IAuthorizationManager authorizationManager,
            Microsoft.Extensions.Options.IOptions<AppSettings> appSettings,
            ICashRegManager cashRegManager,
            IDocTextManager docTextManager,
            IDocTypeManager docTypeManager,
            IDocumentTypeManager documentTypeManager,
            IWFApiFiscalizationClient fiscalizationClient,
            ILinkMoveMove linkMoveMove,
            IMeasurementUnitManager measurementUnitManager,
            IPAASApiDocumentClient pAASApiDocumentClient,
            IPaymentMethodManager paymentMethodManager,
            ISubjectManager subjectManager,
            ITHeLinkMoveItemMoveItemManager tHeLinkMoveItemMoveItemManager,
            ITHeLinkMoveItemOrderItemManager tHeLinkMoveItemOrderItemManager,
            ITHeLinkPayFgnTransMoveManager tHeLinkPayFgnTransMoveManager,
            ITHeMoveEinvoiceManager tHeMoveEinvoiceManager,
            ITHeMoveItemSerialNoManager tHeMoveItemSerialNoManager,
            ITHeMoveTipFiscalisationManager tHeMoveTipFiscalisationManager,
            ITheOrderItemManager tHeOrderItemManager,
            ITHeOrderItemSerialNoManager tHeOrderItemSerialNoManager,
            ITHePayOrderManager tHePayOrderManager,
            ITHeRefundManager tHeRefundManager,
            ITPaLogManager tPaLogManager,
            ITPaSetDocTypeHeManager tPaSetDocTypeHeManager,
            ITPaSysParamSysManager tPaSysParamSysManager,
            TaskController taskController,
            ITaxManager taxManager,
            ITheOrderManager theOrderManager,
            ITheSetParam2Manager theSetParam2Manager,
            ISysUserManager userManager,
            IVHeMoveOutManager vHeMoveOutManager,
            IVHeMoveOutPosManager vHeMoveOutPosManager,
            IVHeSetDocAttachM2Manager vHeSetDocAttachM2Manager,
            IVHeSetPayRefTemplateManager vHeSetPayRefTemplateManager,
            IVHeViewDocAdvanceManager vHeViewDocAdvanceManager,
            IVHeViewDocMoveManager vHeViewDocMoveManager,
            IVRwInventoryLinkManager vRwInventoryLinkManager,
            IVpaSysParamManager vpaSysParamManager)
        {
            // Each assignment is an independent reference copy, so their order has no effect. No
            // argument is null-checked; a null would be stored as is and would surface only when a
            // member of the class later dereferences that field.
            _theMoveManager = theMoveManager;
            _theMoveItemManager = theMoveItemManager;
            _tPaUserTemplateManager = tPaUserTemplateManager;
            _tHeMoveFiscalisationManager = tHeMoveFiscalisationManager;
            _vHeBuyerTypeLookupManager = vHeBuyerTypeLookupManager;
            _vHeBuyerCostCenterTypeLookupManager = vHeBuyerCostCenterTypeLookupManager;
            _docTypeStatusManager = docTypeStatusManager;
            _tPaSysParamManager = tPaSysParamManager;
            _tPaWorkflowDefinitionManager = tPaWorkflowDefinitionManager;
            _wFApiPrintingClient = wFApiPrintingClient;
            // The constructor stores the unit-of-work reference as given and does not call it. Any
            // sharing with the managers depends on how the container scoped the instances it
            // supplied, not on anything done here.
            _unitOfWork = unitOfWork;
            _mapper = mapper;
            _logger = logger;
            _sessionCache = sessionCache;
            _tmnDocumentManager = tmnDocumentManager;
            _authorizationManager = authorizationManager;
            // Value is read once, at construction. Members then use this settings object through
            // _appSettings directly, and the rest of the class never touches the IOptions wrapper
            // again.
            _appSettings = appSettings.Value;
            _cashRegManager = cashRegManager;
            _docTextManager = docTextManager;
            _docTypeManager = docTypeManager;
            _documentTypeManager = documentTypeManager;
            _fiscalizationClient = fiscalizationClient;
            _linkMoveMove = linkMoveMove;
            _measurementUnitManager = measurementUnitManager;
            _pAASApiDocumentClient = pAASApiDocumentClient;
            _paymentMethodManager = paymentMethodManager;
            _subjectManager = subjectManager;
            _tHeLinkMoveItemMoveItemManager = tHeLinkMoveItemMoveItemManager;
            _tHeLinkMoveItemOrderItemManager = tHeLinkMoveItemOrderItemManager;
            _tHeLinkPayFgnTransMoveManager = tHeLinkPayFgnTransMoveManager;
            _tHeMoveEinvoiceManager = tHeMoveEinvoiceManager;
            _tHeMoveItemSerialNoManager = tHeMoveItemSerialNoManager;
            _tHeMoveTipFiscalisationManager = tHeMoveTipFiscalisationManager;
            _tHeOrderItemManager = tHeOrderItemManager;
            _tHeOrderItemSerialNoManager = tHeOrderItemSerialNoManager;
            _tHePayOrderManager = tHePayOrderManager;
            _tHeRefundManager = tHeRefundManager;
            _tPaLogManager = tPaLogManager;
            _tPaSetDocTypeHeManager = tPaSetDocTypeHeManager;
            _tPaSysParamSysManager = tPaSysParamSysManager;
            // The constructor only stores the injected TaskController reference. It does not call
            // it or configure it, so that controller reaches this object in whatever state the
            // container created it.
            _taskController = taskController;
            _taxManager = taxManager;
            _theOrderManager = theOrderManager;
            _theSetParam2Manager = theSetParam2Manager;
            _userManager = userManager;
            _vHeMoveOutManager = vHeMoveOutManager;
            _vHeMoveOutPosManager = vHeMoveOutPosManager;
            _vHeSetDocAttachM2Manager = vHeSetDocAttachM2Manager;
            _vHeSetPayRefTemplateManager = vHeSetPayRefTemplateManager;
            _vHeViewDocAdvanceManager = vHeViewDocAdvanceManager;
            _vHeViewDocMoveManager = vHeViewDocMoveManager;
            _vRwInventoryLinkManager = vRwInventoryLinkManager;
            // To add a dependency, add a parameter, a readonly field and an assignment here
            // together. A field that is declared but never assigned compiles with only a warning
            // and stays null, so the mistake shows up at runtime, not at build time.
            _vpaSysParamManager = vpaSysParamManager;
        }
    }
}
