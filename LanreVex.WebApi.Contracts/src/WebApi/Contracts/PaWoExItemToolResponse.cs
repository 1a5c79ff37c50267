/*
 * One tool line: a sub-number, tool id, quantity, note, the AnQId and AnResursQId ids, name,
 * ident, description, an icon as raw bytes and an address.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaWoExItemToolResponse
    {
        public int AnSubNo { get; set; }
        public string AcToolId { get; set; }
        public double AnQty { get; set; }
        public string AcNote { get; set; }
        public int AnQId { get; set; }
        public int AnResursQId { get; set; }
        public string AcName { get; set; }
        public string AcIdent { get; set; }
        public string AcDescr { get; set; }
        /// <summary>
        /// A raw byte array, null when no icon is sent.
        /// </summary>
        public byte[] AbIcon { get; set; }
        public string Address { get; set; }
    }
}
