using static LanreVex_Data.Localizations.Localizer;

namespace LanreVex.BackOffice.Resources
{
    /// <summary>
    /// Validation messages of the forms, read in the current language; each key is
    /// the property name in lower case.
    /// </summary>
    public static class ErrorMessages
    {
        public static string CaseNumberNoItem { get { return Loc.GetTranslation("casenumbernoitem"); } }

        public static string ParticipantNoItem { get { return Loc.GetTranslation("participantnoitem"); } }

        public static string DateNoItem { get { return Loc.GetTranslation("datenoitem"); } }

        public static string ReceiverNoItem { get { return Loc.GetTranslation("receivernoitem"); } }

        public static string ShareOfCostsNoItem { get { return Loc.GetTranslation("shareofcostsnoitem"); } }

        public static string LoginRequired { get { return Loc.GetTranslation("loginrequired"); } }

        public static string PasswordRequired { get { return Loc.GetTranslation("passwordrequired"); } }
    }
}
