/*
 * Lookup row of doc type strings plus an int DaKeyOrderHelper.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SetDocTypeLookup
    {
        public string DocTypeView { get; set; }
        public string DocType { get; set; }
        public string Name { get; set; }
        public int DaKeyOrderHelper { get; set; }
    }
}
