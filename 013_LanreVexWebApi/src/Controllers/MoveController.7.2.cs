using AutoMapper;
using LanreVex.SelsaVia.Grpc.Services;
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
using LanreVex.WebApiDomain.Models.Workflows;
using SELTATIX.Contracts.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LanreVex.WFClient.Interfaces;
using System.Xml.Linq;
using SELTATIX.Exports;
using LanreVex.SelsaVia.Grpc.Models;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public partial class MoveController : ControllerBase
    {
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
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;
        private readonly ILogger<AuthenticationController> _logger;
        private readonly ISessionCache _sessionCache;
        private readonly ITmnDocumentManager _tmnDocumentManager;
        private readonly IAuthorizationManager _authorizationManager;
    }
}
