/*
 * Numbers, from 1 to 12, the orders in which a person's name parts are combined: name, surname,
 * prefix, middle name and suffix. Each member's name spells out its part order.
 */
namespace LanreVex.WebApiDomain.Enums
{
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
        acPrefixacSurnameacNameacSufix = 12
    }
}
