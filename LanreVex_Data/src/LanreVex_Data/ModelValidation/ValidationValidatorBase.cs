/*
 * Base for field validators: Validate returns null to pass or a message to fail, and ErrorMessage
 * holds the message that ValidationState recorded.
 */
namespace LanreVex_Data.ModelValidation
{
    public abstract class ValidationValidatorBase
    {
        private string _errorMessage = "";

        public abstract string GetErrorMessage();

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        public virtual string Validate<valueType>(object value)
        {
            return null;
        }
    }
}
