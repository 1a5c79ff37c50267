/*
 * String codes for building filters: FilterDataType names the kind of value filtered, and each
 * criteria class lists the operators for one kind. A filter is then a type string plus a criterion
 * string, compared by exact value.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public sealed class FilterDataType
    {
        public const string Text = "text";
        public const string Number = "number";
        public const string DateTime = "dateTime";
    }

    /// <summary>
    /// Each value starts with its data type's name, so "numberEqual" and "dateTimeEqual" stay
    /// distinct strings even though the members share the name Equal.
    /// </summary>
    public sealed class FilterNumberCriteria
    {
        public const string Equal = "numberEqual";
        public const string NotEqual = "numberNotEqual";
        public const string GreaterThan = "numberGreaterThan";
        public const string LessThan = "numberLessThan";
        public const string Between = "numberBetween";
        public const string Outside = "numberOutside";
    }

    /// <summary>
    /// The same six operators as the number criteria, kept apart by the "dateTime" prefix on each
    /// value.
    /// </summary>
    public sealed class FilterDateTimeCriteria
    {
        public const string Equal = "dateTimeEqual";
        public const string NotEqual = "dateTimeNotEqual";
        public const string GreaterThan = "dateTimeGreaterThan";
        public const string LessThan = "dateTimeLessThan";
        public const string Between = "dateTimeBetween";
        public const string Outside = "dateTimeOutside";
    }

    /// <summary>
    /// Some values do not follow their member names: NotEmpty is "textNonEmpty" and StartsWith is
    /// "textStartWith". Code that parses or emits criteria must use these constants rather than
    /// strings built from the names.
    /// </summary>
    public sealed class FilterTextCriteria
    {
        public const string Empty = "textEmpty";
        public const string NotEmpty = "textNonEmpty";
        public const string Contains = "textContains";
        public const string NotContains = "textNotContains";
        public const string StartsWith = "textStartWith";
        public const string EndsWith = "textEndsWith";
        public const string Equal = "textEqual";
        public const string NotEqual = "textNotEqual";
    }
}
