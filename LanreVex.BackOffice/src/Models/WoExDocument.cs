/*
 * Document record carrying its own key and view key, the PrevAcKey, NextAcKey and ParentAcKey
 * references, identifiers, classification, and attached files.
 */
using System.Collections.Generic;
using LanreVex.Contracts.DataContracts;

namespace LanreVex.BackOffice.Models
{
    public class WoExDocument
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string PrevAcKey { get; set; }
        public string NextAcKey { get; set; }
        public string Ident { get; set; }
        public string Subject { get; set; }
        public string DocType { get; set; }
        /// <summary>
        /// ClassificationId, QId and CId are non-nullable ints that read as 0 when not set.
        /// </summary>
        public int ClassificationId { get; set; }
        public string ParentAcKey { get; set; }
        public int QId { get; set; }
        public string No { get; set; }
        public int CId { get; set; }
        public List<FileData> Files { get; set; }
    }
}
