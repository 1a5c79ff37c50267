/*
 * Builds an encoded parameter string from build numbers, user, VAT number, name and database
 * details.
 */
namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IAionManager
    {
        string GetEncParameter(string timestamp, string serialNumber, int buildNumber, int previousBuildNumber, string username, string vatNo, string name, string db);        
    }
}
