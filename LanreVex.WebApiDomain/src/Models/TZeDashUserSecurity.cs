/*
 * Gives one user select, update and delete rights on one dashboard, flags whether those rights are
 * inherited, and links to both the dashboard and the user contact.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public partial class TZeDashUserSecurity
    {
        public int AnUserId { get; set; }
        public int AnDashId { get; set; }
        public bool AnPermissionSelect { get; set; }
        public bool AnPermissionUpdate { get; set; }
        public bool AnPermissionDelete { get; set; }
        public bool AnIsInherited { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public string AcUserIdRls { get; set; }

        /// <summary>
        /// AnDash and AnUser are the navigations for AnDashId and AnUserId.
        /// </summary>
        public virtual TZeDash AnDash { get; set; }
        public virtual THeSetSubjContact AnUser { get; set; }
    }
}
