namespace SELTATIX.Exports.Helpers
{
    /// <summary>
    /// Описание заметки
    /// </summary>
    public class PrintDocumentNote
    {
        /// <summary>
        /// Название заметки
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Ввёдённый текст описания заметки
        /// </summary>
        public string Description { get; set; }
    }
}
