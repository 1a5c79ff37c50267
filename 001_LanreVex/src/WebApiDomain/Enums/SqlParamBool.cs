/*
 * A boolean as an enum; casting to int gives 0 for False and 1 for True.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public enum SqlParamBool
    {
        False = 0,
        True = 1
    }
}
