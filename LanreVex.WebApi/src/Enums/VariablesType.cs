/*
 * Holds the ep-prefixed string names of the document type, form class name and workflow control id
 * variables.
 */
namespace LanreVex.WebApi.Enums
{
    public static class VariablesType
    {
        public const string DocType = "epDocType";
        public const string FormClassName = "epFormClassName";
        public const string WorkFlowControlId = "epWorkFlowControlId";
    }
}
