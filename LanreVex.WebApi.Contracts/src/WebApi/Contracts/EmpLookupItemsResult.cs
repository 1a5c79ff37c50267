/*
 * Employee lookup row with worker code, surname, name, job and department, all strings.
 */
namespace LanreVex.WebApi.Contracts
{
    public class EmpLookupItemsResult
    {
        public string AcWorker { get; set; }
        public string AcSurname { get; set; }
        public string AcName { get; set; }
        public string AcJob { get; set; }
        public string AcDept { get; set; }
    }
}
