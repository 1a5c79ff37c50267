/*
 * Default marker codes, using the same "T"/"F" pair as CharFlag.True and CharFlag.False.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public class DefaultTypes
    {
        public const string Default = "T";

        public const string NotDefault = "F";
    }
}
