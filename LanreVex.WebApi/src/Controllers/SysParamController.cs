/*
 * Reads and updates the system-parameter record. Reads go through the view manager and AutoMapper.
 * Each POST action loads the first row from the table manager, overwrites a few fields, records
 * the change under the caller's id and saves the shared unit of work. Only the first row is ever
 * read or written; any further rows are ignored.
 */
using System.Linq;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class SysParamController : ControllerBase
    {
        private readonly IVpaSysParamManager _vpaSysParamManager;
        private readonly ITPaSysParamManager _tPaSysParamManager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public SysParamController(
            IVpaSysParamManager vpaSysParamManager,
            IMapper mapper,
            ITPaSysParamManager tPaSysParamManager,
            IUnitOfWork unitOfWork
        )
        {
            _vpaSysParamManager = vpaSysParamManager;
            _mapper = mapper;
            _tPaSysParamManager = tPaSysParamManager;
            _unitOfWork = unitOfWork;
        }

        [HttpGet]
        public PaSysParams Get()
        {
            // ProjectTo applies the mapping to the queryable itself rather than to loaded
            // entities. With no rows, FirstOrDefault yields null.
            return _mapper.ProjectTo<PaSysParams>(_vpaSysParamManager.Get()).FirstOrDefault();
        }

        [HttpGet]
        [Route("GetRsParams")]
        public PaRsParams GetRsParams()
        {
            var result = _vpaSysParamManager.GetRsParams();
            return _mapper.Map<PaRsParams>(result);
        }

        [HttpGet]
        [Route("GetCompanyBank")]
        public object GetCompanyBank()
        {
            // The result is returned untyped, so the response shape is whatever the manager
            // produces; GetCurrency below works the same way.
            var result = _vpaSysParamManager.GetCompanyBank();
            return result;
        }

        [HttpGet]
        [Route("GetCurrency")]
        public object GetCurrency()
        {
            var result = _vpaSysParamManager.GetCurrency();
            return result;
        }

        [HttpPost]
        [Route("UpdateItemSrchSubjCode")]
        public bool UpdateItemSrchSubjCode(ItemSrchSubjCode data)
        {
            var sysParam = _tPaSysParamManager.Get().FirstOrDefault();
            if (sysParam != null)
            {
                // Only these two settings change; the other fields of the row keep their stored
                // values.
                sysParam.AcExternalIdcontrol = data.ExternalIDControl;
                sysParam.AcSetsItemSrchSubjCode = data.SetsItemSrchSubjCode;
                _tPaSysParamManager.Update(sysParam, UserClaimsHelper.Id(User));
                // Save runs after Update, so the change made under the caller's id is written by
                // the unit of work. When there is no row, nothing is saved and false is returned;
                // the fiscal-data action below follows the same order.
                _unitOfWork.Save();
                return true;
            }
            return false;
        }

        [HttpPost]
        [Route("UpdateHRFiscData")]
        public bool UpdateHRFiscData(SysParamFiscData data)
        {
            var sysParam = _tPaSysParamManager.Get().FirstOrDefault();
            if (sysParam != null)
            {
                sysParam.AdFiscStartCounter = data.FiscStartCounter;
                sysParam.AcFiscalMark1 = data.FiscalMark1;
                sysParam.AcFiscalMark2 = data.FiscalMark2;
                _tPaSysParamManager.Update(sysParam, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
                return true;
            }

            return false;
        }
    }
}
