/*
 * Enumerates the comparison operators, AND/OR joining and parameter types for metadata criteria.
 * The operators cover equality, ordering, null checks and three LIKE forms.
 */
namespace LanreVex.WebApiDomain.Helpers.MetaDataCriteriaHelper
{
    public enum CriteriaOperator
    {
        EQ,
        GT,
        LT,
        GTE, 
        LTE,
        NOT,
        IS_NULL,
        NOT_NULL,
        LIKE, 
        LIKE_START,
        LIKE_END
    }

    public enum CriteriaLogicOperator
    {
        AND,
        OR
    }

    public enum CriteriaParamType
    {
        STRING,
        ANY
    }
}
