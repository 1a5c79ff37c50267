/*
 * Keeps a fixed contact e-mail address and phone number as string constants.
 */
namespace LanreVex.BackOffice.Enums
{
    public class ContactInfo
    {
        public const string Email = "sales@vendor.example";
        public const string Phone = "01 000 00 00";
    }
}
