/*
 * Gives one user select, update and delete rights on one panel setting and flags whether they are
 * inherited. It reaches TZeSetDash through two navigations and the user contact through a third.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public partial class TZeSetDashUserSecurity
    {
        public int AnUserId { get; set; }
        public int AnSetDashId { get; set; }
        public bool AnPermissionSelect { get; set; }
        public bool AnPermissionUpdate { get; set; }
        public bool AnPermissionDelete { get; set; }
        public bool AnIsInherited { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeChg { get; set; }
        /// <summary>
        /// String key beside the numeric AnSetDashId.
        /// </summary>
        public string AcKeyRls { get; set; }
        public string AcUserIdRls { get; set; }

        public virtual TZeSetDash AcKeyRlsNavigation { get; set; }
        public virtual TZeSetDash AnSetDash { get; set; }
        public virtual THeSetSubjContact AnUser { get; set; }
    }
}
