/*
 * Classification row for codebook import that inherits AcMarked from ImportCodebook and adds an
 * id, type, validity, clerk, note, document kind and workflow id.
 */
namespace LanreVex.WFApi.Contracts
{
    public class ClassificationImport : ImportCodebook
    {
        public int AnQid { get; set; }
        public string AcType { get; set; }
        public string AcTypeDesc { get; set; }
        /// <summary>
        /// These nullable ints let a row omit its validity value, clerk and workflow id.
        /// </summary>
        public int? AnValidValue { get; set; }
        public string AcValidType { get; set; }
        public int? AnClerk { get; set; }
        public string AcNote { get; set; }
        public string AcDocKind { get; set; }
        public int? AnWorkflowId { get; set; }
    }
}
