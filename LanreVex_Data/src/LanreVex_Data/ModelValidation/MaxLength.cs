/*
 * Validator that fails when a value's string form is longer than the limit; a null value fails
 * whenever the limit is positive.
 */
namespace LanreVex_Data.ModelValidation
{
    public class MaxLength : ValidationValidatorBase
    {
        int _maxLength;

        public MaxLength(int maxLength)
        {
            _maxLength = maxLength;
        }
        
        public override string GetErrorMessage()
        {
            return "Field not maximum length.";
        }

        public override string Validate<valueType>(object value)
        {
            if(value == null && _maxLength > 0)
            {
                return GetErrorMessage();
            }

            // Length comes from ToString, so the integer 12345 against a limit of 4 fails with
            // five characters.
            if(value.ToString().Length > _maxLength)
            {
                return GetErrorMessage();
            }

            return null;
        }
    }
}
