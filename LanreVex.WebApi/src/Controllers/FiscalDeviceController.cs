/*
 * Provides authorized create, read, update and delete endpoints for fiscal devices, translating
 * between THeFiscDevice entities and the PaFiscDevice contract with AutoMapper. Each write goes
 * through the fiscal device manager and is then committed with IUnitOfWork.Save. Exceptions in
 * update and create come back as 400 with the exception message, while delete reports failure as
 * false.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class FiscalDeviceController : ControllerBase
    {
        private readonly IFiscalDeviceManager _fiscalDeviceManager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public FiscalDeviceController(IFiscalDeviceManager fiscalDeviceManager, IMapper mapper, IUnitOfWork unitOfWork)
        {
            _fiscalDeviceManager = fiscalDeviceManager;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
        }

        [HttpGet]
        public List<Contracts.PaFiscDevice> GetAll()
        {
            var data = _fiscalDeviceManager.GetAll();
            var result = _mapper.ProjectTo<Contracts.PaFiscDevice>(data).ToList();
            return result;
        }

        [HttpPost]
        [Route("Get")]
        public PagedResult<Contracts.PaFiscDevice> Get(PagedRequest data)
        {            
            var result = _fiscalDeviceManager.Get(data);

            // TotalItems counts the whole filtered set before sorting and paging. With 45 matches
            // and a page of 20, the response lists 20 items but reports 45.
            return new PagedResult<Contracts.PaFiscDevice>()
            {
                TotalItems =  result.Count(),
                Items = _mapper.ProjectTo<Contracts.PaFiscDevice>(result.Sort(data).Paginate(data))
            };
            
        }

        [HttpGet]
        [Route("{id}")]
        public ActionResult<Contracts.PaFiscDevice> GetById(int id)
        {
            var item = _fiscalDeviceManager.GetById(id);            

            if (item != null)
            {
                return _mapper.Map<Contracts.PaFiscDevice>(item);
            }

            return NotFound();
        }

        [HttpPost]
        [Route("Update")]
        public ActionResult<Contracts.PaFiscDevice> Update(Contracts.PaFiscDevice paFiscDevice)
        {
            try
            {
                // The stored entity is loaded first and the incoming contract is mapped onto it,
                // so members the contract does not map keep their stored values. The caller's id
                // from the claims is passed along to the manager.
                var item = _fiscalDeviceManager.GetById(paFiscDevice.AnQid);          
                var fiscalDevice = _fiscalDeviceManager.Update(_mapper.Map(paFiscDevice, item), UserClaimsHelper.Id(User));
                _unitOfWork.Save();
                return _mapper.Map<Contracts.PaFiscDevice>(fiscalDevice);
            }
            catch (Exception e)
            {
                return BadRequest(e.Message);
            }      
        } 
              

        [HttpPut]
        public ActionResult<Contracts.PaFiscDevice> Create(LanreVex.WebApi.Contracts.PaFiscDevice paFiscDevice)
        {
            try
            {
                // The entity is mapped back only after Save, so the response reflects its state
                // after the commit.
                var newFiscalDevice = _fiscalDeviceManager.Create(_mapper.Map<THeFiscDevice>(paFiscDevice));
                _unitOfWork.Save();

                return _mapper.Map<Contracts.PaFiscDevice>(newFiscalDevice);
            }
            catch (Exception e)
            {
                return BadRequest(e.Message);
            }            
        }

        [HttpDelete]
        [Route("{id}")]
        public ActionResult<bool> Delete(int id)
        {
            try
            {
                // Any exception from Remove or Save is swallowed and reported as false.
                _fiscalDeviceManager.Remove(id);
                _unitOfWork.Save();
                return true;
            }
            catch (Exception)
            {
                return false;
            }                     
        }             
    }
}
