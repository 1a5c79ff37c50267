/*
 * One login session: its token pair, user, domain, auth cache key, and creation and last-activity
 * times.
 */
namespace LanreVex.WebApi.Security.AuthSession;

public class AuthSession
{
    public string AccessToken { get; set; }
    public string RefreshToken { get; set; }
    public int UserId { get; set; }
    public string AuthCacheKey { get; set; }
    public string Domain { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime LastSeen { get; set; }
}
