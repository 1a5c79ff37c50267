/*
 * One tool row with a sub number, name, optional quantity, resource id, ident, description,
 * address and a picture held as a byte array.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaWoExItemToolSmlResponse
    {
        public int AnSubNo { get; set; }
        public string AcToolSmlName { get; set; }
        public double? AnQty { get; set; }
        public int AnResursQid { get; set; }
        public byte[] AcPicture { get; set; }
        public string AcIdent { get; set; }
        public string AcDescr { get; set; }
        public string Address { get; set; }
    }
}
