namespace SELTATIX.Exports.Helpers
{
    /// <summary>
    /// Describes one column of a printed table header.
    /// </summary>
    public class PrintDocumentTableHeader
    {
        /// <summary>
        /// Наименование колонки
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Формат колонки
        /// </summary>
        public string Format { get; set; }
        /// <summary>
        /// Ширина колонки
        /// </summary>
        public float Width { get; set; }
        /// <summary>
        /// Выровнять справа
        /// </summary>
        public bool IsRightAlligned { get; set; }
        /// <summary>
        /// Окрашивать в СЕРЫЙ колонку в шапке
        /// </summary>
        public bool IsColored { get; set; }


        /// <summary>
        /// Header cells are grey unless a caller clears IsColored.
        /// </summary>
        public PrintDocumentTableHeader()
        {
            IsColored = true;
        }
    }
}
