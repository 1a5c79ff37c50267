/*
 * Reports whether the current user's localization code falls outside a fixed set of supported
 * codes.
 */
#region Using Directives

using System.Collections.Generic;
using SELTATIX.Contracts;
using static SELTATIX.Contracts.Enums.Localization;

#endregion

namespace LanreVex.BackOffice.Helpers
{
    public class MaterialBusinessLocaleRedirectionHelper
    {
        #region Methods Public

        public static bool IsLocalizationRedirection()
        {
            var hasTranslateSupport = new List<Code>() { Code.Russian, Code.EN, Code.Czech };

            // True means a redirection applies: any code other than Russian, EN or Czech returns
            // true, and those three return false.
            return !hasTranslateSupport.Contains(CurrentUser.Localization);
        }

        #endregion
    }
}
