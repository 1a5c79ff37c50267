namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// E-commerce parameter row; each code sits beside its display text.
    /// </summary>
    public class ECommerceParam
    {
        public int AnQid { get; set; }

        public int MailboxQid { get; set; }
        public string MailboxText { get; set; }

        public string SubjectId { get; set; }

        public string DocType { get; set; }
        public string DocTypeText { get; set; }

        public string Data { get; set; }
        public string DataText { get; set; }

        public string Type { get; set; }
        public string TypeText { get; set; }
    }
}
