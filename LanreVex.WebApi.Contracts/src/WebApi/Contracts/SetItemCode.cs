/*
 * Item code record with its type, code and name, plus three flags: IsGTIN, IsSKU and IsDefault.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SetItemCode
    {
        public int Qid { get; set; }
        public string Ident { get; set; }
        public string Subject { get; set; }
        public string Type { get; set; }        
        public string Code { get; set; }
        public string Name { get; set; }
        public bool IsGTIN { get; set; }
        public bool IsSKU { get; set; }
        public bool IsDefault { get; set; }
    }
}
