/*
 * Pairs a SELTATIXUserCreate value with an error string.
 */
namespace LanreVex.WebApi.Contracts
{
    public class UserCreateResult
    {
        public SELTATIXUserCreate User { get; set; }
        public string Error { get; set; }
    }
}
