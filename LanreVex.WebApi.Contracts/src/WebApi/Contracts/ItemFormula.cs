/*
 * Holds an item code and name with its formula as text.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ItemFormula
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string Formula { get; set; }
    }
}
