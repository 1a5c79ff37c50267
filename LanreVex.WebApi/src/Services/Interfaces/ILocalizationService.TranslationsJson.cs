/*
 * Declares one method that maps a localization string to a translations string.
 */
namespace LanreVex.WebApi.Services.Interfaces
{
    public interface ILocalizationService
    {
        string GetTranslationsJson(string localization);
    }
}
