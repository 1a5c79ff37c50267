/*
 * Publishes a single user name constant as a compile-time string.
 */
namespace LanreVex.WebApi.Contracts.Const;

public class Admin
{
    public const string Username = "AD";
}
