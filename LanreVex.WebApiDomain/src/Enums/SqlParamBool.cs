/*
 * Maps false and true to 0 and 1 for SQL parameters.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public enum SqlParamBool
    {
        False = 0,
        True = 1
    }
}
