/*
 * Validator that fails when a value's string form is shorter than the minimum; a null value fails
 * whenever the minimum is positive.
 */
namespace LanreVex_Data.ModelValidation
{
    public class MinLength : ValidationValidatorBase
    {
        int _minLength;

        public MinLength(int minLength)
        {
            _minLength = minLength;
        }
        
        public override string GetErrorMessage()
        {
            return "Field not minimum length.";
        }

        public override string Validate<valueType>(object value)
        {
            if(value == null && _minLength > 0)
            {
                return GetErrorMessage();
            }

            // Length comes from ToString, so the integer 7 against a minimum of 2 fails with one
            // character.
            if(value.ToString().Length < _minLength)
            {
                return GetErrorMessage();
            }

            return null;
        }
    }
}
