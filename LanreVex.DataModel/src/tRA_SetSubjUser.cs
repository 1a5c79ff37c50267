/*
 * Links one tRA_SetUser to one tRA_SetSubj partner within a site, with its own clerk_id, clerk_uid
 * and version timestamp.
 */
using System;

namespace LanreVex.DataModel.BusinessEntities
{
    public class tRA_SetSubjUser    {
        public int clerk_id { get; set; }
        public string clerk_uid { get; set; }
        public int site_id { get; set; }
        public int partner_id { get; set; }
        public int user_id { get; set; }
        public DateTime version_uts { get; set; }

        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual tRA_SetSubj tRA_SetSubj { get; set; }
        public virtual tRA_SetUser tRA_SetUser { get; set; }
    }
}
