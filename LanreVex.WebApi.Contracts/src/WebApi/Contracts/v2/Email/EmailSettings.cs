/*
 * Carries host, port, user name, password and sender values; strings default to empty and Port to
 * zero.
 */
namespace LanreVex.WebApi.Contracts.v2.Email;

public class EmailSettings
{
    public string Host { get; set; } = "";
    public int Port { get; set; }
    public string UserName { get; set; } = "";
    public string Password { get; set; } = "";
    public string FromEmail { get; set; } = "";
    public string SenderName { get; set; } = "";
}
