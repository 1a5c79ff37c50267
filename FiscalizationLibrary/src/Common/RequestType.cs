/*
 * Names four request kinds: echo, security code generation and two unit registrations.
 */
namespace FiscalizationLibrary.Common
{
    public enum RequestType
    {
        ECHO,
        INVOICE_SECURITY_CODE_GENERATION,
        COMPANY_UNIT_REGISTRATION_IMMOVABLE,
        COMPANY_UNIT_REGISTRATION_MOVABLE
    }
}
