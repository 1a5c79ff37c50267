/*
 * Returns the translations for one localization as a JSON string.
 */
namespace LanreVex.WebApi.Services.Interfaces
{
    public interface ILocalizationService
    {
        string GetTranslationsJson(string localization);
    }
}
