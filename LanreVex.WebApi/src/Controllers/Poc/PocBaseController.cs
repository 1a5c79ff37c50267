/*
 * Empty abstract base for Poc controllers, deriving from ControllerBase with only a protected
 * constructor.
 */
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Helpers;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Authorization;

namespace LanreVex.WebApi.Controllers.Poc
{
    public abstract class PocBaseController : ControllerBase
    {
        protected PocBaseController() { }
    }
}
