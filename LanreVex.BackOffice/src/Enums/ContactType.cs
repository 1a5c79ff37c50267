/*
 * Maps contact kinds to numeric codes that are stored as strings and are not declared in numeric
 * order.
 */
namespace LanreVex.BackOffice.Enums 
{
    public class ContactType 
    {
        public const string Email = "4";
        public const string Url = "5";
        public const string Gsm = "6";
        public const string Phone = "1";
        public const string Fax = "3";
    }
}
