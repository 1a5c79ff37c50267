/*
 * Base class for authorized API controllers that turns query results into HTTP responses. Single
 * items and lists are mapped with AutoMapper or become 404 when absent, and a stored-procedure
 * status other than "T" becomes 422.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    public class PantheonController : ControllerBase
    {
        protected readonly IMapper _mapper;

        public PantheonController() { }

        public PantheonController(AutoMapper.IMapper mapper)
        {
            _mapper = mapper;
        }

        protected ActionResult<TMap> ItemResult<TMap>(object item)
            where TMap : class
        {
            if (item == null)
            {
                return NotFound();
            }
            return _mapper.Map<TMap>(item);
        }

        /// <summary>
        /// A null status counts as success. getItemAction runs only after the status passes, and
        /// its result then goes through the null check above.
        /// </summary>
        protected ActionResult<TMap> ItemResult<TMap>(SpExecResult status, Func<object> getItemAction)
            where TMap : class
        {
            if (status != null && status.Status != "T")
            {
                return UnprocessableEntity();
            }
            return ItemResult<TMap>(getItemAction());
        }

        /// <summary>
        /// Each item runs on its own and its exceptions are swallowed, so one failing item does not
        /// stop the rest; return values are discarded.
        /// </summary>
        protected void ExecList<T>(IEnumerable<T> list, Func<object, object> execAction)
        {
            foreach (var item in list)
            {
                try
                {
                    execAction(item);
                }
                catch (Exception)
                {
                }
            }
        }

        protected ActionResult<IEnumerable<TMap>> ListResult<TMap>(IQueryable<object> items)
             where TMap : class
        {
            // An empty result is 404, not an empty list. Count() runs the query once, and mapping
            // enumerates it again.
            if (items == null || items.Count() == 0)
            {
                return NotFound();
            }
            return new ActionResult<IEnumerable<TMap>>(_mapper.Map<List<TMap>>(items));
        }
    }
}
