/*
 * Converts locale names to the short language codes stored on models and back, with a few locales
 * mapped to fixed codes.
 */
using LanreVex_Data.Localizations;
using System.Linq;

namespace LanreVex.WebApi.Helpers
{
    /// <summary>
    /// 언어 표현 자유화
    /// </summary>
    public static class LanguageHelper
    {
        /// <summary>
        /// 원하는 언어는 입력하면 모델에 할당해줄수 있는 String 로 바꾸어줍니다.
        /// </summary>
        public static string FormatLanguageForDb(string language)
        {
            // Compares against the enum name, which uses an underscore, so only "zh_CN" matches
            // here, not "zh-CN".
            if (language == Localizer.LocTypes.zh_CN.ToString())
            {
                return "CG";
            }
            if (language == Localizer.LocTypes.en_GB.ToString())
            {
                return "EU";
            }
            // Other long names keep the text after the last hyphen, so "de-AT" becomes "AT".
            if (language.Length > 4)
                language = language.Split("-").Last();

            return language;

        }

        public static string FormatLanguageFromDb(string language)
        {
            if (language == "AT")
            {
                return Localizer.LocTypes.de_AT.ToString().Replace("_", "-");

            }
            else if (language == "CG")
            {
                return Localizer.LocTypes.zh_CN.ToString().Replace("_", "-");
                
            }
            else if (language == "EU")
            {
                // Unlike the other cases, this result keeps the underscore, giving "en_GB".
                return Localizer.LocTypes.en_GB.ToString();
                
            }
            else if (language == "KO")
            {
                return Localizer.LocTypes.ko_KR.ToString().Replace("_", "-");
                
            }
            // Unknown codes are returned as stored.
            return language;
        }
    
    }
}
