/*
 * Holds one lookup entry: a numeric key plus description and caption text.
 */
namespace LanreVex.WebApi.Contracts
{
    public class BuyerTypeLookup
    {
        public int AnNo { get; set; }
        public string Descr { get; set; }
        public string Caption { get; set; }
    }
}
