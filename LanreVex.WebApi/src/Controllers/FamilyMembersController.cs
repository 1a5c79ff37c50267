/*
 * Handles an employee's family members under api/familymembers. Reads come from view managers: the
 * member view and a ZSVarPre view, both keyed by worker. Writes go through the table manager and
 * are committed with one IUnitOfWork.Save call per request. Save runs only after all staging calls
 * for that request have succeeded. Exceptions in writes are caught and turned into a 500 status or
 * a StatusResponse.NotOk() result instead of being propagated.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [Route("api/familymembers")]
    public class FamilyMembersController : ControllerBase
    {
        private readonly ITHrPrsnFamilyMemberManager _tHrPrsnFamilyMemberManager;
        private readonly IVHrPrsnFamilyMemberManager _vHrPrsnFamilyMemberManager;
        private readonly IVHrPrsnFamilyZSVarPreManager _vHrPrsnFamilyZSVarPreManager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public FamilyMembersController(ITHrPrsnFamilyMemberManager tHrPrsnFamilyMemberManager, IMapper mapper, IUnitOfWork unitOfWork, IVHrPrsnFamilyMemberManager vHrPrsnFamilyMemberManager, IVHrPrsnFamilyZSVarPreManager vHrPrsnFamilyZSVarPreManager)
        {
            _tHrPrsnFamilyMemberManager = tHrPrsnFamilyMemberManager;
            _vHrPrsnFamilyMemberManager = vHrPrsnFamilyMemberManager;
            _vHrPrsnFamilyZSVarPreManager = vHrPrsnFamilyZSVarPreManager;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
        }

        [HttpGet]
        [Route("GetEmployeeFamilyMembers/{worker}")]
        public IEnumerable<EmployeeFamilyMember> GetEmployeeFamilyMembers(string worker)
        {
            var data = _vHrPrsnFamilyMemberManager.GetEmployeeFamilyMembers(worker);
            // ProjectTo builds the mapping into the query instead of mapping materialized objects,
            // so the returned sequence stays deferred until serialization enumerates it.
            return _mapper.ProjectTo<EmployeeFamilyMember>(data);
        }

        [HttpPost]        
        public  ActionResult<EmployeeFamilyMember> AddFamilyMember([FromBody] EmployeeFamilyMember model)
        {
            try
            {
                var newModel = _tHrPrsnFamilyMemberManager.Add(_mapper.Map<THrPrsnFamilyMember>(model));
                // Save must run before the read-back, because the new row is then fetched from the
                // view by the worker and id that the table manager returned.
                _unitOfWork.Save();
                return _mapper.Map<EmployeeFamilyMember>(_vHrPrsnFamilyMemberManager.GetEmployeeFamilyMember(newModel.AcWorker,newModel.AnId));                
            }
            catch (Exception e)
            {
                return StatusCode(500);
            }
        }


        [HttpPut]
        public ActionResult<StatusResponse> SaveFamilyMemberData([FromBody] List<EmployeeFamilyMember> model)
        {
            try
            {
                // A null list skips both the updates and Save yet still reports Ok. Otherwise
                // every item is staged first, and one Save commits them together.
                if (model!= null)
                {
                    foreach (var item in model)
                    {
                        var result = _tHrPrsnFamilyMemberManager.Update(_mapper.Map<THrPrsnFamilyMember>(item));
                    }
                    _unitOfWork.Save();
                }               
                return StatusResponse.Ok();
            }
            catch (Exception e)
            {
                return StatusResponse.NotOk();
            }
        }

        [HttpDelete("{worker}/{id}")]
        public  ActionResult<StatusResponse> DeleteFamilyMember(string worker,int id)
        {
            try
            {                               
                var result = _tHrPrsnFamilyMemberManager.Delete(worker,id);
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            catch (Exception e)
            {
                return StatusResponse.NotOk();
            }
        }

        [HttpGet("zsvarpre-lookupitems/{worker}")]
        public ActionResult<IEnumerable<Select2Response>> GetZSVarPreLookupItems(string worker)
        {
            var result = _vHrPrsnFamilyZSVarPreManager.GetZSVarPreItems(worker);
            // Each item becomes a display string "ID = value", with the value rounded to two
            // decimals and any comma turned into a dot. For example, 3.14159 under a comma-decimal
            // culture gives "3,14", then "3.14", producing "7 = 3.14".
            return result.Select(x => new Select2Response() { Value=String.Format("{0} = {1}", x.AnZSVarPreID,(Math.Round(x.AnCalcValue, 2).ToString("F2").Replace(",","."))) }).ToList();
        }
    }
}
