/*
 * String codes that validators store in place of readable messages; BaseValidator emits Required,
 * AlreadyExists, MustBePositive, MinLength with the limit appended, BeforeThen, AfterThen and
 * NotMatch.
 */
namespace LanreVex.WebApiLibs.Validations;

public class ValidationMessageCode
{
    public const string Required = "required";
    public const string AlreadyExists = "alreadyExists";
    public const string DataNotFound = "dataNotFound";
    public const string PeriodOverloap = "periodOverloap";
    public const string DoesNotExists = "doesNotExists";
    public const string SomeDoesNotExists = "someDoesNotExists";
    public const string SeveralExists = "severalExists";
    public const string Duplicates = "duplicates";
    public const string MustBePositive = "mustBePositive";
    public const string MinLength = "minLength";
    /// <summary>
    /// The field names BeforeThen and AfterThen differ from their values, which are beforeThan and
    /// afterThan.
    /// </summary>
    public const string BeforeThen = "beforeThan";
    public const string AfterThen = "afterThan";
    public const string NotMatch = "notMatch";
    public const string OutsideOfRange = "outsideOfRange";
    public const string OutsideOfTimeRange = "outsideOfTimeRange";
    public const string NotPossible = "notPossible";
}
