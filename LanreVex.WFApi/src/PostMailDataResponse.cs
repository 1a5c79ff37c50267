/*
 * Holds Result and Error, both as plain strings.
 */
namespace LanreVex.WFApi.Contracts
{
    public class PostMailDataResponse
    {
        public string Result { get; set; }
        public string Error { get; set; }
    }
}
