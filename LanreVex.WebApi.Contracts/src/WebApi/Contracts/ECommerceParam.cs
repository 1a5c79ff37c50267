/*
 * Holds one e-commerce parameter row as a behaviour-free contract whose coded values mostly sit
 * beside a display-text property.
 */
namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// E-commerce parameter row; each code sits beside its display text.
    /// </summary>
    public class ECommerceParam
    {
        /// <summary>
        /// Non-nullable, like MailboxQid, so an unset value reads as 0.
        /// </summary>
        public int AnQid { get; set; }

        public int MailboxQid { get; set; }
        public string MailboxText { get; set; }

        /// <summary>
        /// Has no paired text property, unlike its neighbours.
        /// </summary>
        public string SubjectId { get; set; }

        public string DocType { get; set; }
        public string DocTypeText { get; set; }

        public string Data { get; set; }
        public string DataText { get; set; }

        public string Type { get; set; }
        public string TypeText { get; set; }

        /// <summary>
        /// Nullable, so an absent value stays null rather than 0.
        /// </summary>
        public int? ConvertQid { get; set; }
        /// <summary>
        /// This and the properties below carry no paired text.
        /// </summary>
        public string ConvertId { get; set; }
        public string Direction { get; set; }
        public string IdentSearchType { get; set; }
        public string AddressType { get; set; }
        public string EDocumentType { get; set; }
        public string EPosting { get; set; }
        public string RefDocType { get; set; }
        public string LinkDocField { get; set; }
    }
}
