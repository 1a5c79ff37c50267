using static LanreVex_Data.Localizations.Localizer;

namespace LanreVex.BackOffice.Resources
{
    /// <summary>
    /// Labels of a subject's mailbox login, read in the current language; each key is the property
    /// name in lower case.
    /// </summary>
    public static class SubjectLogins
    {
        public static string Login { get { return Loc.GetTranslation("login"); } }

        public static string Password { get { return Loc.GetTranslation("password"); } }
    }
}
