/*
 * Declares the session workflow around access and refresh tokens: issuing a refresh token tied to
 * an access token, user id, domain and auth cache key, then validating, touching, invalidating and
 * killing sessions.
 */
namespace LanreVex.WebApi.Security.AuthSession
{
    public interface IAuthSessionService
    {
        string GenerateRefreshToken(string accessToken, int userId, string domain, string authCacheKey);

        bool Invalidate();

        (string accessToken, bool isValid, AuthSession record) Validate();
        string GetRefreshToken();
        string GetAccessToken();
        AuthSession GetAuthSessionForRefreshToken();
        bool ValidateAndTouchSession();
        void KillSession(string refreshToken = null);
    }
}
