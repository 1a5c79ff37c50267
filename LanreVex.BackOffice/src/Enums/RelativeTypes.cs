/*
 * Digit-string codes for kinds of relatives; 5 and 6 mark a disabled child or another family
 * member over eighteen.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class RelativeTypes
    {
        public const string Spouse = "1";
        public const string Child = "2";
        public const string Parent = "3";
        public const string Other = "4";
        public const string DisabledChildOverEighteen = "5";
        public const string OtherFamilyMemberOverEighteen = "6";
    }
}
