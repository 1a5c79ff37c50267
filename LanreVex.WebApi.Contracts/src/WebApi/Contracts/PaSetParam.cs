/*
 * Settings row with id and key, four boolean switches that are false unless set, and two
 * sale-method strings for subjects and supplier subjects.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaSetParam
    {
        public int AnQid { get; set; }

        public string AcKey { get; set; }

        public bool FillDeptFromCostDrv { get; set; }

        public bool FilterDeptForCostDrv { get; set; }

        public bool OurCompIsName2 { get; set; }

        public bool CalcPackQty { get; set; }

        public string SubjSaleMethod { get; set; }

        public string SubjSuppSaleMethod { get; set; }
    }
}
