/*
 * Department lookup row that is all text except the int Qid; Active, Retail and CalcDept are
 * strings rather than bools, so callers compare their text values.
 */
namespace LanreVex.WebApi.Contracts
{
    public class DepartmentLookupItems
    {
        public string Subject { get; set; }

        public string Name2 { get; set; }

        public string Name3 { get; set; }

        public string NazivWhere { get; set; }

        public string Active { get; set; }

        public string Retail { get; set; }

        public string CalcDept { get; set; }

        public int Qid { get; set; }

        public string SuprDept { get; set; }

        public string SuprCommune { get; set; }
    }
}
