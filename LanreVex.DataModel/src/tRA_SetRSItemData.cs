/*
 * Attaches an optional plu number to one tRA_SetItem for a site, with a Guid identifier and a
 * version timestamp.
 */
using System;

namespace LanreVex.DataModel.BusinessEntities
{
    public class tRA_SetRSItemData    {
        public int rs_item_data_id { get; set; }
        public Guid rs_item_data_uid { get; set; }
        public int product_id { get; set; }
        public int? plu { get; set; }
        public int site_id { get; set; }
        public DateTime version_uts { get; set; }

        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual tRA_SetItem tRA_SetItem { get; set; }
    }
}
