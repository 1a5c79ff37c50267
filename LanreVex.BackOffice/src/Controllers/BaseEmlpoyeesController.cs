/*
 * Decides whether the signed-in user may open an employee record by comparing the user's worker
 * code with the requested one and checking which access rights the user holds. Derived controllers
 * call CheckPermissions or HandlePermissions at the start of an action. A non-null result is the
 * response to return, and null means the action may continue. Both methods test the own-record
 * case before the other-record case, then set the view's edit flag, and then send users limited to
 * their own data to the no-permission page when the id is not theirs.
 */
namespace LanreVex.BackOffice.Controllers;

using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using LanreVex.BackOffice.Models;
using AutoMapper;
using LanreVex.WebApi;
using LanreVex.BackOffice.Helpers;

[RedirectAuthorize(Roles = "HRKEDELAVCI,HRKEDELAVCISS", Granules = "GR_WR")]
public class BaseEmlpoyeesController : SeltatixController
{
    private readonly IEmployeesService _employeesService;

    public BaseEmlpoyeesController(
        IAuthInfo authInfo,
        IEmployeesService employeesService) : base(authInfo)
    {
        _employeesService = employeesService;
    }

    /// <summary>
    /// True only for a user who holds the self-service right "HRKEDELAVCISS" but not the broader
    /// "HRKEDELAVCI", which limits that user to their own record.
    /// </summary>
    public bool IsOnlyOwnDataAccess()
    {
        return !_authInfo.CanAccess("HRKEDELAVCI") && _authInfo.CanAccess("HRKEDELAVCISS");
    }

    public ActionResult CheckPermissions(string id)
    {
        // user can edit only his own record
        bool canAccessOwn = _authInfo.CanAccess("HRKEDELAVCISS") && _authInfo.CanAccess("HRKEDLVCPODATKIO");

        // User can edit all records/records other than his own
        bool canAccessOther = _authInfo.CanAccess("HRKEDELAVCI") && _authInfo.CanAccess("HRKEDELAVCIPODATKIO");

        // redirect to no permission access page if access is denied
        if (_authInfo.WorkerCode() == id && !canAccessOwn)
        {
            // This list of required rights is fixed and is not built from the rights the user
            // actually lacks.
            ViewBag.Permissions = "HRKEDELAVCISS,HRKEDLVCPODATKIO";
            return View("~/Views/Account/NoPermissions.cshtml");
        }

        if (_authInfo.WorkerCode() != id && !canAccessOther)
        {
            ViewBag.Permissions = "HRKEDELAVCI,HRKEDELAVCIPODATKIO";

            return View("~/Views/Account/NoPermissions.cshtml");
        }

        ViewBag.editMode = true;

        if (IsOnlyOwnDataAccess() && _authInfo.EmployeeId() != id)
        {
            // if user can edit only his record and he's trying to edit some other records redirect him to his own
            return RedirectToAction("NoPermissions", "Account");
        }

        // Null tells the caller that no redirect is needed and the action should go on.
        return null;

    }

    protected ActionResult HandlePermissions(string workerCode, bool canAccessOwn, bool canAccessOther, List<string> ownPermissions, List<string> otherPermissions, bool isEditMode = true)
    {
        // handle access to nested modules (i.e. contracts, addresses...) in similar manner as for main page
        if (_authInfo.WorkerCode() == workerCode && !canAccessOwn)
        {
            // Collects only the listed rights the user lacks. For example, ["A","B"] with only "B"
            // missing gives "B, ", which is trimmed below to "B".
            string permissions = "";
            foreach (var permission in ownPermissions)
            {
                if (!_authInfo.CanAccess(permission))
                {
                    permissions += permission + ", ";
                }
            }
            // When every listed right is held, ViewBag.Permissions stays unset and the page shows
            // no list. The length check also keeps Substring from getting a negative length.
            if (permissions.Length > 0)
            {
                ViewBag.Permissions = permissions.Substring(0, permissions.Length - 2);
            }
            return View("~/Views/Account/NoPermissions.cshtml");
        }

        if (_authInfo.WorkerCode() != workerCode && !canAccessOther)
        {
            string permissions = "";
            foreach (var permission in otherPermissions)
            {
                if (!_authInfo.CanAccess(permission))
                {
                    permissions += permission + ", ";
                }
            }
            if (permissions.Length > 0)
            {
                ViewBag.Permissions = permissions.Substring(0, permissions.Length - 2);
            }
            return View("~/Views/Account/NoPermissions.cshtml");
        }

        // Passed to the view through ViewBag. It defaults to true when the caller does not set it.
        ViewBag.editMode = isEditMode;

        if (IsOnlyOwnDataAccess() && _authInfo.EmployeeId() != workerCode)
        {
            return RedirectToAction("NoPermissions", "Account");
        }

        return null;
    }
}
