/*
 * A fixed asset status entry: SetOf, Name, an Active flag and an integer AnQid.
 */
namespace LanreVex.WebApi.Contracts
{
    public class FixedAssetStatusType
    {
        public string SetOf { get; set; }

        public string Name { get; set; }

        public bool Active { get; set; }

        public int AnQid { get; set; }
    }
}
