/*
 * String codes for contact kinds; the values are digits held as strings and are not declared in
 * numeric order.
 */
namespace LanreVex.WebApiDomain.Enums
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
