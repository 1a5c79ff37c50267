/*
 * Holds one property's validation entry: its name, its validators, whether any of them failed, and
 * the client id written into the generated script.
 */
using System.Collections.Generic;

namespace LanreVex_Data.ModelValidation
{
    public class ValidationStateObject
    {
        string _propertyName = "";
        bool _isError;
        string _clientId = "";
        List<ValidationValidatorBase> _validators = new List<ValidationValidatorBase>();


        public ValidationStateObject(string propertyName, List<ValidationValidatorBase> validators)
        {
            _propertyName = propertyName;
            // The list is kept as given, not copied, so AddValidationError appends to the caller's
            // list; ValidationObject passes in a fresh copy of its array.
            _validators = validators;
        }

        public string PropertyName
        {
            get { return _propertyName; }
            set { _propertyName = value; }
        }

        public bool IsError
        {
            get { return _isError; }
            set { _isError = value; }
        }

        public string ClientId
        {
            get { return _clientId; }
            set { _clientId = value; }
        }

        public List<ValidationValidatorBase> Validators
        {
            get { return _validators; }
            set { _validators = value; }
        }
    }
}
