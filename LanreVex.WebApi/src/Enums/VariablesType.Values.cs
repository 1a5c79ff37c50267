/*
 * Variable-name keys for the document type, the form class name and the workflow control id.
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
