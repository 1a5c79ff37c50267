/*
 * Supplies the API base URL as a string through one method.
 */
namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IApiUrlProvider
    {
        string ApiUrl();
    }
}
