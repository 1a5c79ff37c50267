namespace LanreVex.BackOffice.Models.Documents
{
    /// <summary>A document type by its code.</summary>
    public class DocType
    {
        public string Id { get; set; }
    }
}
