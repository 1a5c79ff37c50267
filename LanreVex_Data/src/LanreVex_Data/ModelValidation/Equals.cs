using System;

namespace LanreVex_Data.ModelValidation
{
    public class Equals : ValidationValidatorBase
    {
        object _compareValue;

        public Equals()
        {

        }

        public Equals(object compareValue)
        {
            _compareValue = compareValue;
        }
        
        public override string GetErrorMessage()
        {
            return "Field is not equal.";
        }

        /// <summary>
        /// A null compare value with a non-null value fails early. If both are null, the values
        /// are treated as equal.
        /// </summary>
        public override string Validate<valueType>(object value)
        {
            if(_compareValue == null && value == null)
            {
                return null;
            }

            if(_compareValue == null && value != null)
            {
                return GetErrorMessage();
            }

            // Uses the value's own Equals, so boxed numbers of different types, such as int 1 and
            // long 1, are not equal.
            if(!value.Equals(_compareValue))
            {
                return GetErrorMessage();
            }

            return null;
        }
    }
}
