/*
 * Carries the content and layout flags of one printed document. PrintPnHrHelper takes it in its
 * constructor and reads Descriptor for the titles, while the other members are plain containers.
 */
namespace LanreVex.BackOffice.Helpers.Print
{
    using System.Collections.Generic;

    public class PrintDocumentData
    {
        /// <summary>
        /// Every flag starts false, the same as the bool default.
        /// </summary>
        public PrintDocumentData()
        {
            this.SignatureTopLine = false;
            this.ShowTopHeader = false;
            this.ShowRightSubHeader = false;
            this.ShowLeftSubHeader = false;
            this.IsLandscape = false;
        }

        public PrintDocumentTopHeader TopHeader { get; set; }

        /// <summary>
        /// May be null: SetFirstParagraph reads DocumentName and Description through
        /// null-conditional access and passes null titles to SetTitle.
        /// </summary>
        public PrintDocumentDescriptor Descriptor { get; set; }

        public IEnumerable<PrintDocumentNote> Notes { get; set; }

        public PrintDocumentTable Table { get; set; }

        public bool SignatureTopLine { get; set; }

        public IEnumerable<string> Signatures { get; set; }

        public bool ShowTopHeader { get; set; }

        public bool ShowRightSubHeader { get; set; }

        public bool ShowLeftSubHeader { get; set; }

        public IEnumerable<PrintDocumentNote> LeftSubheaderNotes { get; set; }

        public IEnumerable<PrintDocumentNote> RightSubheaderNotes { get; set; }

        public string Comment { get; set; }

        public bool IsLandscape { get; set; }
    }
}
