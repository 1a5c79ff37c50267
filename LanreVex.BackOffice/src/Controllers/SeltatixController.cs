/*
 * Base controller that stores the given IAuthInfo so derived controllers can check the current
 * user's rights.
 */
namespace LanreVex.BackOffice.Controllers;

using System.Web.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.BackOffice.Authorization;

public class SeltatixController : Controller
{
    public readonly IAuthInfo _authInfo;

    public SeltatixController(IAuthInfo authInfo)
    {
        _authInfo = authInfo;
    }
}
