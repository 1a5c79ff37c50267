/*
 * Decides whether one travel order may be edited. It reads the order, checks whether any
 * accounting transaction item links to it, and reads its confirmation flag. Only for a confirmed
 * or posted order does it go on to read the document type's verified status, the document type
 * security and the ownership view. It then picks one of four update permissions.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.WorkHours;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.TravelOrders
{
    public class TravelOrderEditPermissionManager : BaseManager<THrTrvl>, ITravelOrderEditPermissionManager
    {
        public TravelOrderEditPermissionManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// currentUserWorker is not read; ownership comes from the authorization view's
        /// AnIsMyPermission.
        /// </summary>
        public TravelOrderEditPermissionResponse CheckEditPermission(string acKey, string currentUserWorker)
        {
            var response = new TravelOrderEditPermissionResponse
            {
                CanEdit = true,
                RequiresConfirmation = false,
                IsBlocked = false,
                IsConfirmed = false,
                IsPosted = false
            };

            var travelOrder = Context.THrTrvls.AsNoTracking().FirstOrDefault(x => x.AcKey == acKey);
            if (travelOrder == null)
            {
                // An unknown key is the only case that returns before the posting check, and it
                // returns with CanEdit false.
                response.CanEdit = false;
                return response;
            }

            // Check if posted
            response.IsPosted = CheckIsPosted(travelOrder);
            if (response.IsPosted)
            {
                // Posting sets only IsBlocked. An order that is posted but not confirmed returns
                // with CanEdit still true, so callers have to read IsBlocked as well.
                response.IsBlocked = true;
            }

            // Check if confirmed
            response.IsConfirmed = travelOrder.AcConfrm == "T";

            // If not posted and not confirmed, allow edit
            if (!response.IsConfirmed && !response.IsPosted)
            {
                response.CanEdit = true;
                return response;
            }

            // Get doc type security
            var isVerified = Context.TPaSetDocTypeStat.AsNoTracking()
                .FirstOrDefault(x => x.AcDocType == travelOrder.AcDocType && x.AcStatus == travelOrder.AcVerifyStatus)
                ?.AcVerified == "T";

            var security = DocTypeSecurityHelper.GetDocTypeSecurity(Context, travelOrder.AcDocType);

            // Check ownership permission
            var ownerRecord = Context.VHrTrvlAutho.FirstOrDefault(x => x.AcKey == acKey);
            // A missing view row, or a null flag, counts as not owned.
            var hasOwnerRecord = ownerRecord?.AnIsMyPermission == true;

            var hasEditPermission = CheckPermission(security, isVerified, hasOwnerRecord);

            // A confirmed order stays editable only when the chosen permission allows it, and then
            // it needs a confirmation step. Otherwise CanEdit becomes false.
            if (response.IsConfirmed)
            {
                if (hasEditPermission)
                {
                    response.RequiresConfirmation = true;
                }
                else
                {
                    response.CanEdit = false;
                }
            }

            return response;
        }

        private bool CheckIsPosted(THrTrvl travelOrder)
        {
            return Context.THeAcctTransItems.AsNoTracking()
                .Any(x => x.AcLnkKey == travelOrder.AcKey);
        }

        /// <summary>
        /// Verification picks between the confirmed-update pair and the plain update pair, and
        /// ownership picks the owner flag within that pair. For example, a verified order owned by
        /// the user uses AnPermissionOwnerConfirmedUpdate.
        /// </summary>
        private bool CheckPermission(FPaSetDoctypeSecurity security, bool isVerified, bool hasOwnDataPermission)
        {
            if (isVerified)
            {
                return hasOwnDataPermission
                    ? security.AnPermissionOwnerConfirmedUpdate
                    : security.AnPermissionConfirmedUpdate;
            }

            return hasOwnDataPermission
                ? security.AnPermissionOwnerUpdate
                : security.AnPermissionUpdate;
        }
    }
}
