/*
 * Plain settable data holder. Both build numbers are non-nullable ints that default to 0, and the
 * MFA hours and token length (0–255) may be null.
 */
namespace LanreVex.WebApiDomain.ProcedureModels
{
    public class EncDataResult
    {

        public string AcCode { get; set; }
        public string AcSerialNo { get; set; }
        public int AnBuildNo { get; set; }
        public int AnOldBuildNo { get; set; }
        public string AcWorkerContact { get; set; }
        public decimal? AnMFAValidHours { get; set; }
        public byte? anMFATokenLen { get; set; }


    }
}
