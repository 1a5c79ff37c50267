/*
 * Two response types with the same fields, a Result flag plus warning and error strings, one for
 * cash and one for workplace registration.
 */
namespace LanreVex.WFApi.Contracts
{
    public class RegisterWorkplaceCashResponse
    {
        public bool Result { get; set; }
        public string Warnings { get; set; }
        public string Error { get; set; }
    }

    public class RegisterWorkplaceResponse
    {
        public string Warnings { get; set; }
        public string Error { get; set; }
        public bool Result { get; set; }
    }
}
