/*
 * Declares parameterless access to a UserAuth and its PaUserAuthentication permissions. It also
 * declares read, write and delete checks by permission id string or by DocumentPermission, and
 * granule checks against one granule, a list, or any granule. Doc type permissions are read as
 * DocTypeSecurityModel items and tested with a PermissionLevel, and two methods map one
 * PermissionLevel to another.
 */
using LanreVex.WebApi.Contracts;
using static LanreVex.WebApi.Contracts.Enums.Permissions;
using LanreVex.WebApi.Security.UserAuth;
using System.Collections.Generic;

namespace LanreVex.WebApi.Services.Interfaces.v2
{
    public interface IUserAuthV2Service
    {
        UserAuth Get();
        List<PaUserAuthentication> GetPermissions();
        bool CanRead(string permissionId);
        bool CanWrite(string permissionId);
        bool CanDelete(string permissionId);
        bool CanReadDocument(DocumentPermission permission);
        bool CanWriteDocument(DocumentPermission permission);
        bool CanDeleteDocument(DocumentPermission permission);
        bool IsIdentityWorker(string workerCode);
        string WorkerCode();
        bool HasSingleGranule();
        bool HasAnyGranule();
        bool HasAnyGranules(List<string> granules);
        bool HasGranule(string granule);
        bool HasOnlyGranule(string granule);
        bool NoneOrHasGranule(string granule);
        bool IsPersonOnlyLeader();
        List<DocTypeSecurityModel> ReadDocTypePermissions();
        bool HasDocTypePermission(string docType, PermissionLevel level);
        PermissionLevel ToDocTypePermissionLevel(PermissionLevel level);
        PermissionLevel ToDocTypePermissionOwnerLevel(PermissionLevel level);
        bool IsAD();
    }
}
