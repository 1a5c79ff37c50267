/*
 * Account with a display label built from its number and shortened name.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SetAccountResponse
    {
        public string Account { get; set; }
        public string Name { get; set; }
        public string NameTrimmed
        {
            get
            {
                // A 45-character name becomes its first 40 characters plus "...", 43 in all. A
                // null name stays null because null > 40 is false, and Text then ends in " | ".
                return Name?.Length > 40 ? (Name.Substring(0, 40) + "...") : Name;
            }
        }
        public string SubjAcct { get; set; }
        public bool PermitPost { get; set; }
        public string Text
        {
            get
            {
                return Account + " | " + NameTrimmed;
            }
        }
    }
}
