/*
 * Exposes HTTP endpoints under api/RefPosDevice for reading and updating POS device records and
 * the document type linked to a device. Each action asks a manager for entities. Read results are
 * mapped by AutoMapper into contract types, and a null manager result becomes NotFound. Updates
 * change fields on the returned entity and then call the shared unit of work's Save, so a field
 * change is not written without that call. The class requires authorization, but three read
 * endpoints override this with AllowAnonymous.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class RefPosDeviceController : ControllerBase
    {
        private readonly AppSettings _appSettings;
        private readonly IRefPosDeviceManager _refPosDeviceManager;
        private readonly IDocTypeManager _docTypeManager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public RefPosDeviceController(IOptions<AppSettings> appSettings, IRefPosDeviceManager refPosDeviceManager, IDocTypeManager docTypeManager, IMapper mapper,
            IUnitOfWork unitOfWork)
        {
            _appSettings = appSettings.Value;
            _refPosDeviceManager = refPosDeviceManager;
            _docTypeManager = docTypeManager;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
        }
        [HttpGet]
        [Route("{siteId}/{enabled}")]
        public ActionResult<IEnumerable<PaRefPosDevice>> Get(int siteId, bool enabled)
        {
            // A null result maps to 404, while an empty list still returns 200 with an empty
            // array.
            var devices = _refPosDeviceManager.Get(siteId, enabled);
            if (devices != null)
            {
                return _mapper.Map<List<PaRefPosDevice>>(devices);
            }
            return NotFound();
        }

        [HttpGet]
        [AllowAnonymous]
        [Route("HasActiveDevices/{siteId}/{type}")]
        public ActionResult<bool> HasActiveDevices(int siteId, string type)
        {
            // The bool converts implicitly to ActionResult<bool>, so the caller gets 200 with the
            // manager's true or false.
            return _refPosDeviceManager.HasActiveDevices(siteId, type);
        }

        [HttpGet]
        [AllowAnonymous]
        [Route("MasterDevice/{siteId}/{type}")]
        public ActionResult<IEnumerable<PaRefPosDevice>> GetMasterDevice(int siteId, string type)
        {
            var device = _refPosDeviceManager.GetMasterDeviceByType(siteId, type);
            if (device != null)
            {
                // The single device is wrapped in a one-element array so this endpoint returns a
                // list in the same shape as Get, for example [device] rather than a bare object.
                return _mapper.Map<List<PaRefPosDevice>>(new[] { device });
            }
            return NotFound();
        }

        [HttpGet]
        [AllowAnonymous]
        [Route("AvailableDevices")]
        public ActionResult<IEnumerable<PaRefPosDevice>> GetAvailableDevices()
        {
            var devices = _refPosDeviceManager.GetAvailableDevices();
            if (devices != null)
            {
                return _mapper.Map<List<PaRefPosDevice>>(devices);
            }
            return NotFound();
        }

        [HttpGet]
        [Route("DeactivateDevice/{deviceUid}")]
        public ActionResult<PaRefPosDevice> DeactivateDevice(string deviceUid)
        {
            TRwRefPosDevice posDevice = _refPosDeviceManager.GetDeviceByUid(deviceUid);
            if (posDevice != null)
            {
                // Deactivation sets the flag to the string "N" rather than removing the record.
                // After Save, the same entity is mapped and returned with that new value.
                posDevice.IsActivated = "N";
                _unitOfWork.Save();
                return _mapper.Map<PaRefPosDevice>(posDevice);
            }
            return NotFound();
        }

        [HttpPost]
        [Route("SaveLastActivity")]
        public ActionResult<bool> GetDeviceByUid(PaRefPosDeviceLastActivity model)
        {
            // This action records the device's last IP address, activity timestamp and activity
            // path. An unknown DeviceUid gives 400.
            TRwRefPosDevice posDevice = _refPosDeviceManager.GetDeviceByUid(model.DeviceUid);

            if (posDevice != null)
            {
                try
                {
                    posDevice.LastIpAddress = model.LastIpAddress;
                    posDevice.LastActivityUts = model.LastActivityUts;
                    posDevice.LastActivityPath = model.LastActivityPath;
                    _unitOfWork.Save();

                    return true;
                }
                catch (Exception)
                {
                    // Any exception while assigning the fields or saving is reported as a bare 400
                    // with no detail.
                    return BadRequest();
                }
            }
            return BadRequest();
        }

        [HttpGet]
        [Route("DeviceId/{deviceId}/{isActive}")]
        public ActionResult<bool> ChangeActiveStatus(int deviceId, bool isActive)
        {
            // The manager applies the new status and returns the entity, or null when it finds
            // nothing for deviceId. The controller then persists the change with Save. A missing
            // device yields false with status 200 rather than 404.
            TRwRefPosDevice posDevice = _refPosDeviceManager.ChangeActiveStatus(deviceId, isActive);

            if (posDevice != null)
            {
                _unitOfWork.Save();
                return true;
            }

            return false;
        }

        [HttpGet]
        [Route("DeviceByDocType")]
        public ActionResult<CashRegisterDevice> GetDocumentTypeById(string docType)
        {
            // docType is not in the route template, so it is bound from the query string. Whatever
            // the manager returns, held here in deviceUid, is mapped straight to
            // CashRegisterDevice.
            var deviceUid = _docTypeManager.DeviceByDocType(docType);

            return _mapper.Map<CashRegisterDevice>(deviceUid);
        }

        [HttpGet]
        [Route("DeviceId/{deviceId}")]
        public ActionResult<PosDevice> GetDeviceById(int deviceId)
        {
            var posDevice = _refPosDeviceManager.GetDeviceById(deviceId);
            if (posDevice != null)
            {
                return _mapper.Map<PosDevice>(posDevice);
            }
            return NotFound();
        }

        [HttpPost]
        [Route("DeviceList")]
        public PagedResult<PosDevice> GetDeviceList(PagedRequest data)
        {
            // Count runs over the full result of GetAllDevices to give TotalItems. Paginate then
            // narrows the same result to the requested page, and ProjectTo maps only that page
            // into PosDevice items.
            var request = _refPosDeviceManager.GetAllDevices(data);

            return new PagedResult<PosDevice>()
            {
                TotalItems = request.Count(),
                Items = _mapper.ProjectTo<PosDevice>(request.Paginate(data))
            };
        }

        [HttpPost]
        [Route("ChangeDeviceCompanyUnit")]
        public ActionResult<bool> ChangeDeviceCompanyUnit(PosDevice device)
        {
            // device.DocType is used as the key of a document type record. Changing the company
            // unit means writing CompanyUnitId into that record's AcWorkPlace. When no document
            // type matches, the action returns false with status 200.
            var docType = _docTypeManager.GetById(device.DocType);
            if (docType != null)
            {
                docType.AcWorkPlace = device.CompanyUnitId;
                _unitOfWork.Save();
                return true;
            }

            return false;
        }
    }
}
