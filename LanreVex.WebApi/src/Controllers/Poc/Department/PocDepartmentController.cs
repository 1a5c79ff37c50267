/*
 * Serves an authorized department typeahead at api/poc/department/department-lookup. The search
 * term goes straight to GetDepartments, AutoMapper's ProjectTo maps the resulting query into
 * value/label items, and ToList runs it.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Controllers.Poc.ReceivedBill;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApi.Contracts.v2.ReceivedBill;

namespace LanreVex.WebApi.Controllers.Poc.Department
{
    [Authorize]
    [ApiController]
    [Route("api/poc/department")]
    public class PocDepartmentController
    {
        private readonly IMapper _mapper;
        private readonly IDepartmentManager _departmentManager;

        public PocDepartmentController(IMapper mapper, IDepartmentManager departmentManager)
        {
            _departmentManager = departmentManager;
            _mapper = mapper;
        }

        /// <summary>
        /// Field mapping comes from the AutoMapper profile for the department entity, not from this
        /// method.
        /// </summary>
        [HttpGet]
        [Route("department-lookup")]
        public List<ValueLabelDto<string>> DepartmentLookup(string search)
        {
            // The search passes through untouched, so any handling of empty or null terms and any
            // result cap belong to GetDepartments.
            var result = _departmentManager.GetDepartments(search);
            return _mapper.ProjectTo<ValueLabelDto<string>>(result).ToList();
        }
    }
}
