/*
 * Enumerations for a condition's value type, how it joins the previous condition, and its
 * comparison; SyntaxDictionary maps the operators to SQL text.
 */
namespace LanreVex.WebApiDomain.Helpers.MetaDataCriteriaHelper
{
    public enum CriteriaParamType
    {
        ANY,
        STRING
    }

    public enum CriteriaLogicOperator
    {
        OR,
        AND
    }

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
}
