namespace LanreVex.Contracts.DataContracts {
    /// <summary>
    /// One file shown on a document form: an attachment of the web service or a linked document's file.
    /// </summary>
    public class FileData {
        public int Id { get; set; }
        public int DocumentKey { get; set; }
        public string FileName { get; set; }
        public string FileType { get; set; }
        public string FileLocalPath { get; set; }
        public int RadnaPaperId { get; set; }
        public byte[] ByteArray { get; set; }
    }
}
