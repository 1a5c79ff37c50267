/*
 * Numbered values 1 through 12 whose member names list acName, acSurname, acPrefix, acMiddleName
 * and acSufix in different orders.
 */
namespace LanreVex.WebApiDomain.Enums
{
    /// <summary>
    /// No member has the value 0, so default(ThrParamEnum) matches no named member.
    /// </summary>
    public enum ThrParamEnum
    {
        acNameacSurname = 1,
        acSurnameacName = 2,
        acPrefixacNameacSurname = 3,
        acPrefixacSurnameacName = 4,
        acNameacPrefixacSurname = 5,
        acSurnameacPrefixacName = 6,
        acNameacMiddleNameacSurname = 7,
        acSurnameacMiddleNameacName = 8,
        acPrefixacNameacMiddleNameacSurname = 9,
        acPrefixacSurnameacMiddleNameacName = 10,
        acPrefixacNameacSurnameacSufix = 11,
        acPrefixacSurnameacNameacSufix = 12,
    }
}
