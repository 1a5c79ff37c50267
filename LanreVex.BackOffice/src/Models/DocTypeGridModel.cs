/*
 * Grid model for document types. It holds a keyword search string and the root of a tree whose
 * nodes nest through their DocTypes lists.
 */
using SELTATIX.Contracts.Enums;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
    
{
    public class DocTypeGridModel
    {
        public DocTypeGridModel()
        {
        }

        /// <summary>
        ///     Keyword search field
        /// </summary>
        public string Keywords { get; set; }

        public DocTypeTreeModel DocumentTypes { get; set; }
    }

    /// <summary>
    /// One node of the document type tree, carrying the contracts TypeOfDocument enum value.
    /// </summary>
    public class DocTypeTreeModel
    {
        public DocTypeTreeModel()
        {
        }

        public TypeOfDocument TypeOfDocument { get; set; }

        public string Id { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// Padding defaults to 20 unless set otherwise.
        /// </summary>
        public int Padding { get; set; } = 20;

        public int LastIndex { get; set; }

        /// <summary>
        /// Starts as an empty list rather than null, so children can be added directly.
        /// </summary>
        public List<DocTypeTreeModel> DocTypes { get; set; } = new List<DocTypeTreeModel>();
    }
}
