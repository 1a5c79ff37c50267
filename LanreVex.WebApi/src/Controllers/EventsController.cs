/*
 * Exposes an authorized GET endpoint that wraps a route-supplied message in a log event tagged
 * with application code "PW". It passes that event to the injected log-event manager and returns
 * whatever the manager gives back.
 */
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;

using LanreVex.WebApiDomain.Managers.Interfaces;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using LanreVex.WebApiDomain.Helpers;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class EventsController : Controller
    {
        private readonly ITPAsysLogEventManager _tPAsysLogEventManager;     

        public EventsController(ITPAsysLogEventManager tPAsysLogEventManager)
        {
            _tPAsysLogEventManager = tPAsysLogEventManager;
        }

        [HttpGet]
        [Route("Add/{message}")]
        public ActionResult<TPAsysLogEvent> Add(string message)
        {
            // On a null message the action returns null and no event is added.
            if (message == null)
            {
                return null;
            }

            var item = new TPAsysLogEvent() { acAppl = "PW" , acValue = message};

            var result=_tPAsysLogEventManager.Add(item);

            return result;
        } 
    }
}
