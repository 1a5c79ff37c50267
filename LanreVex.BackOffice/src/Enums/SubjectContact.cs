/*
 * Names for four subject contact kinds: email, URL, phone and fax, compared as exact strings.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class SubjectContact
    {
        public const string Email = "Email";
        public const string Url = "Url";
        public const string Phone = "Phone";
        public const string Fax = "Fax";
    }
}
