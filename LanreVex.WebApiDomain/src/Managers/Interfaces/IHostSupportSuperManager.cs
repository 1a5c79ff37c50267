/*
 * Declares Encrypt and Decrypt, each mapping one string to another.
 */
namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IHostSupportSuperManager
    {
        string Encrypt(string value);
        string Decrypt(string value);
    }
}
