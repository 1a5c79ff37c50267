/*
 * Holds one filter condition: field name, comparison operator, value, value type, and the logic
 * operator that joins it to the previous condition. CriteriaExpression turns these conditions into
 * SQL.
 */
using LanreVex.WebApiDomain.Helpers.MetaDataCriteriaHelper;

namespace LanreVex.WebApiDomain.Helpers.MetaDataCriteriaHelper
{
    public class CriteriaParam
    {
        public string Field { get; set; }
        public object Value { get; set; }
        public CriteriaOperator OP { get; set; }
        
        public CriteriaParamType Type { get; set; } = CriteriaParamType.ANY;
        public CriteriaLogicOperator LOP { get; set; }

        /// <summary>
        /// When omitted, the value type defaults to ANY and the logic operator to AND.
        /// </summary>
        public CriteriaParam(string field, CriteriaOperator op, object value, CriteriaParamType type = CriteriaParamType.ANY, CriteriaLogicOperator lop = CriteriaLogicOperator.AND)
        {
            Field = field;
            OP = op;
            Value = value;
            Type = type;
            LOP = lop;
        }
    }
}
