/*
 * Bank account entry for a subject that extends TypeaheadBaseViewModel with AnNo, Name, RegNo, two
 * account strings, a note, and Default and Blocked flags.
 */
using LanreVex.BackOffice.Models.Typeahead;

namespace LanreVex.BackOffice.Models
{
    public class SubjectBankViewModel : TypeaheadBaseViewModel
    {
        public int AnNo { get; set; }
        public string Name { get; set; }
        public string RegNo { get; set; }
        public string BnkAcctNo1 { get; set; }
        public string BnkAcctNo23 { get; set; }
        public string Note { get; set; }
        public bool Default { get; set; }
        public bool Blocked { get; set; }
    }
}
