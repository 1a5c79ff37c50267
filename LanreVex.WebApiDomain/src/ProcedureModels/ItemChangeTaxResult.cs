/*
 * Holds an Error and a Status string, both null until set.
 */
namespace LanreVex.WebApiDomain.ProcedureModels
{
    public class ItemChangeTaxResult
    {

        public string Error { get; set; }
        public string Status { get; set; }

    }
}
