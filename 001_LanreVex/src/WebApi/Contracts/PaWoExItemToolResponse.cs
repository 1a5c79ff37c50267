/*
 * One tool of a PaWoEx item; AnQty is a double here rather than a decimal, and AbIcon holds the
 * icon as a byte array.
 */
using System;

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
        public Byte[]  AbIcon { get; set; }
        public string Address { get; set; }
    }
}
