/*
 * Builds the set of permission flags for one travel order from its first row in the authorization
 * view. Only rows with the select permission are used. When the global parameter row turns status
 * security on, only rows with a positive AnState are used as well. The confirm permission also
 * needs the document type security.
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
    public class TravelOrderStatusPermissionManager : BaseManager<THrTrvl>, ITravelOrderStatusPermissionManager
    {
        public TravelOrderStatusPermissionManager(PantheonDbContext context) : base(context)
        {
        }

        public TravelOrderStatusPermissionResponse GetStatusPermission(string acKey)
        {
            // Only the first parameter row is read; with no row, status security is off.
            var statusSecurity = Context.ThrParam2.AsNoTracking().FirstOrDefault()?.AcStatusS == "T";

            var travelOrderAuthorizations = Context.VHrTrvlAutho.AsNoTracking()
                .Where(x => x.AcKey == acKey && x.AnPermissionSelect == true);

            if (statusSecurity)
            {
                travelOrderAuthorizations = travelOrderAuthorizations
                    .Where(x => x.AnState > 0);
            }

            var travelOrder = travelOrderAuthorizations.FirstOrDefault();

            // With no row that qualifies, every flag is false, including select.
            if (travelOrder == null)
            {
                return new TravelOrderStatusPermissionResponse()
                {
                    CanSelect = false,
                    CanUpdate = false,
                    CanDelete = false,
                    CanOwnerSelect = false,
                    CanOwnerUpdate = false,
                    CanOwnerDelete = false,
                    CanConfirmedUpdate = false,
                    CanConfirm = false,
                    AcKey = acKey
                };
            }

            bool hasConfirmationPermission = false;
            if (!string.IsNullOrEmpty(travelOrder.AcDocType))
            {
                var docTypeSecurity = DocTypeSecurityHelper.GetDocTypeSecurity(Context, travelOrder.AcDocType);
                if (docTypeSecurity != null)
                {
                    // The owner flag is used when the row is marked as the user's own. An empty
                    // document type, or no security record, leaves confirm false.
                    hasConfirmationPermission = travelOrder.AnIsMyPermission == true
                        ? docTypeSecurity.AnPermissionOwnerConfirmation
                        : docTypeSecurity.AnPermissionConfirmation;
                }
            }

            return new TravelOrderStatusPermissionResponse()
            {
                CanSelect = travelOrder.AnPermissionSelect,
                CanUpdate = travelOrder.AnPermissionUpdate.GetValueOrDefault(),
                CanDelete = travelOrder.AnPermissionDelete.GetValueOrDefault(),
                CanOwnerSelect = travelOrder.AnPermissionOwnerSelect.GetValueOrDefault(),
                CanOwnerUpdate = travelOrder.AnPermissionOwnerUpdate.GetValueOrDefault(),
                CanOwnerDelete = travelOrder.AnPermissionOwnerDelete.GetValueOrDefault(),
                CanConfirmedUpdate = travelOrder.AnState >= 2,
                CanConfirm = hasConfirmationPermission,
                AcKey = acKey
            };
        }
    }    
}
