/*
 * Answers the signed-in user's permission queries as JSON, taking every decision from the
 * IAuthInfo held in _authInfo. DocTypePermission checks one document type at one level.
 * DocTypePermissions first turns optional permission names into read, write and delete flags. It
 * then combines each flag with document-type access and, for the user's own records, with the
 * matching owner level.
 */
using Microsoft.Ajax.Utilities;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Models;
using static LanreVex.WebApi.Contracts.Enums.Permissions;
using System.Collections.Generic;
using System.Web.Mvc;
using Action = System.Action;

namespace LanreVex.BackOffice.Controllers
{
    [Authorize]
    public class CurrentUserController : SeltatixController
    {
        public CurrentUserController(IAuthInfo authInfo) : base(authInfo)
        {
        }

        //
        // GET: /CurrentUser/
        [HttpGet]
        public JsonResult DocTypePermission(string docType, PermissionLevel level)
        {
            // Level is sent back as the enum name so the client can match the answer to the level
            // it asked for; AllowGet is needed because MVC refuses JSON for GET requests
            // otherwise.
            return Json(new DocTypePermissionDto { DocType = docType, HasPermission = _authInfo.DocTypeCanAccess(docType, level), Level = level.ToString() }, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public JsonResult DocTypePermissions(string docType, string employeeId, string permissionsAll, string permissionsOwn)
        {
            bool permission = true;
            bool canUpdate = true;
            bool canDelete = true;
            // When neither permission name is given, all three flags stay true and only the
            // document-type checks below decide.
            if (!(permissionsAll == null && permissionsOwn == null))
            {
                string permissions;
                if (permissionsAll != null && permissionsOwn != null)
                    permissions = _authInfo.CanAccess(permissionsOwn) && !_authInfo.CanAccess(permissionsAll) ? permissionsOwn : permissionsAll;
                else if (permissionsAll != null)
                    permissions = permissionsAll;
                else
                    permissions = permissionsOwn;
                permission = _authInfo.CanAccess(permissions);
                canUpdate = _authInfo.CanUpdate(permissions);
                canDelete = _authInfo.CanDelete(permissions);
            }
            var items = new Dictionary<PermissionLevel, bool>();
            items.Add(PermissionLevel.Read, permission);
            items.Add(PermissionLevel.Write, canUpdate);
            items.Add(PermissionLevel.Delete, canDelete);

            var map = new Dictionary<string, DocTypePermissionDto>();

            var levelsMap = new Dictionary<PermissionLevel, PermissionLevel>
            {
                {PermissionLevel.Read, PermissionLevel.OwnerRead},
                {PermissionLevel.Write, PermissionLevel.OwnerWrite},
                {PermissionLevel.Delete, PermissionLevel.OwnerDelete}
            };
            items.ForEach(keyValue =>
            {
                bool res = keyValue.Value && _authInfo.DocTypeCanAccess(docType, keyValue.Key);

                // Owner-level fallback: taken when the plain check failed and no employee was
                // given, or whenever employeeId is the current employee; in that case the
                // owner-level result replaces res even if res was true, and the flag from the
                // permissions is not consulted.
                if ((!res && employeeId == null) || employeeId == _authInfo.EmployeeId())
                {
                    PermissionLevel docTypePermLevel;
                    levelsMap.TryGetValue(keyValue.Key, out docTypePermLevel);
                    res = _authInfo.DocTypeCanAccess(docType, docTypePermLevel);
                }

                // Keys are the enum names Read, Write and Delete, one entry per level.
                map.Add(keyValue.Key.ToString(), new DocTypePermissionDto { DocType = docType, HasPermission = res, Level = keyValue.Key.ToString()});
            });
            return Json(map, JsonRequestBehavior.AllowGet);
        }
    }
}
