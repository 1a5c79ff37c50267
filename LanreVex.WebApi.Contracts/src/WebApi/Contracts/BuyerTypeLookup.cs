/*
 * A lookup row pairing an integer number with two text fields.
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
