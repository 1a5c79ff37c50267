/*
 * Minimal product reference: a numeric id and a name.
 */
namespace LanreVex.Contracts.DataContracts
{
    public class ProductBaseData
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}
