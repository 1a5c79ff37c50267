/*
 * Tool entry of the ToolsSml list; unlike PaWoExItemToolResponse its AnQty is a nullable double
 * and the picture bytes sit in AcPicture.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaWoExItemToolSmlResponse
    {
        public int AnSubNo { get; set; }
        public string AcToolSmlName { get; set; }
        public double? AnQty { get; set; }
        public int AnResursQid { get; set; }
        public Byte[] AcPicture { get; set; }
        public string AcIdent { get; set; }
        public string AcDescr { get; set; }
        public string Address { get; set; }

    }
}
