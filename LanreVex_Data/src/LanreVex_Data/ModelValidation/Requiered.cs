/*
 * Validator that fails on null and on a value equal to the default, which is the constructor
 * argument or, when none was given, the default of the checked type.
 */
using System;

namespace LanreVex_Data.ModelValidation
{
    public class Requiered : ValidationValidatorBase
    {
        object _defaultValue;

        public Requiered()
        {

        }

        public Requiered(object defaultValue)
        {
            _defaultValue = defaultValue;
        }
        
        public override string GetErrorMessage()
        {
            return "Field is requiered.";
        }

        public override string Validate<valueType>(object value)
        {
            // The fallback is written into the field, so a non-null default from the first call's
            // type stays for later calls; for example Validate<int>(0) stores 0 and then fails
            // because 0 equals 0.
            if(_defaultValue == null)
            {
                _defaultValue = default(valueType);
            }

            if(value == null)
            {
                return GetErrorMessage();
            }

            // Equals is called on the value, which is known to be non-null here.
            if(value.Equals(_defaultValue))
            {
                return GetErrorMessage();
            }

            return null;
        }
    }
}
