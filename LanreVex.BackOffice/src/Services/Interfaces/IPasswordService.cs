/*
 * Declares one synchronous method that scores a password's entropy as a double.
 */
namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IPasswordService
    {
        double CheckPasswordEntropy(string password);
    }
}
