namespace LanreVex.BackOffice.Models.Documents
{
    /// <summary>A task as the document views show it, its dates and owner as text.</summary>
    public class Task
    {
        public string InsertDateTranslated { get; set; }
        public string ChangeDateTranslated { get; set; }
        public string ExpirationDateTranslated { get; set; }
        public string DateEndTranslated { get; set; }
        public string TaskOwnerTranslated { get; set; }
        public SELTATIX.Contracts.Enums.TypeOfDocument? TypeOfDocument { get; set; }
    }
}
