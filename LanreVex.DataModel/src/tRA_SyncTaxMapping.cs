/*
 * Maps a tax_id and tax_group_id pair to a pantheon_code, with two nullable flags that mark the
 * main mapping in each direction.
 */
using System;

namespace LanreVex.DataModel.BusinessEntities
{
    public partial class tRA_SyncTaxMapping    {
        public int id { get; set; }
        public int tax_id { get; set; }
        public int tax_group_id { get; set; }
        public string pantheon_code { get; set; }
        public Nullable<bool> is_main_pa_to_rc_mapping { get; set; }
        public Nullable<bool> is_main_rc_to_pa_mapping { get; set; }
    }
}
