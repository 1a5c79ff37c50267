/*
 * Record of one cash-register journal with opening and closing times, starting cash, cash left,
 * revenue and shift. It belongs to one site and keeps a collection of tRA_Move rows. The
 * constructor sets that collection to an empty HashSet, so moves can be added straight away
 * without a null check.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_CashReg
    {
        public tRA_CashReg()
        {
            this.tRA_Move = new HashSet<tRA_Move>();
        }
    
        public int journal_id { get; set; }
        public string journal_uid { get; set; }
        public int site_id { get; set; }
        public Nullable<int> tz { get; set; }
        /// <summary>
        /// Both timestamps are nullable, so a journal can exist with either one unset. Test
        /// HasValue before computing a duration.
        /// </summary>
        public Nullable<System.DateTime> start_uts { get; set; }
        public Nullable<System.DateTime> end_uts { get; set; }
        public float initial_amount { get; set; }
        public float cash_left_in_register { get; set; }
        public Nullable<float> total_revenue { get; set; }
        public Nullable<float> cash_revenue { get; set; }
        public string shift { get; set; }
        public System.DateTime version_uts { get; set; }
        public int anDocTypeId { get; set; }
        public int anJournalNum { get; set; }
        public string acDocType { get; set; }
        public string acKey { get; set; }

        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual ICollection<tRA_Move> tRA_Move { get; set; }
    }
}
