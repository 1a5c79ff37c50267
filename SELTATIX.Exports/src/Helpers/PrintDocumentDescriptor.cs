namespace SELTATIX.Exports.Helpers
{
    /// <summary>
    /// Heading data for a printed document: module, document name, description and line width.
    /// </summary>
    public class PrintDocumentDescriptor
    {
        /// <summary>
        /// Ширина линии модуля, в которой распечатывается документ
        /// </summary>
        public float ModuleLineWidth { get; set; }
        /// <summary>
        /// Название модуля
        /// </summary>
        public string ModuleName { get; set; }
        /// <summary>
        /// Название документа
        /// </summary>
        public string DocumentName { get; set; }
        /// <summary>
        /// Описания отчёта
        /// </summary>
        public string Description { get; set; }
    }
}
