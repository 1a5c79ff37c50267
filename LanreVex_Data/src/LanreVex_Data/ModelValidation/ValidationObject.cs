/*
 * Base for models that validate their own properties during a web request. Validate registers a
 * property and its validators in the model's ValidationState, reads the property's value by
 * reflection along a dotted path from the model, runs each validator's generic Validate with the
 * property's declared type and records any message in that state. A call can be limited to one
 * route controller and action. ValidateValue runs validators on a given value without a model and
 * returns client script for failures.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Reflection;

namespace LanreVex_Data.ModelValidation
{
    public abstract class ValidationObject
    {
        ValidationState _ValidationState;

        public ValidationState ValidationState
        {
            get { return _ValidationState; }
            set { _ValidationState = value; }
        }

        public virtual void Validate()
        {

        }

        protected bool Validate(string property, params ValidationValidatorBase[] validators)
        {
            return Validate(null, null, property, null, validators);
        }

        protected bool Validate(string property, string clientId, params ValidationValidatorBase[] validators)
        {
            return Validate(null, null, property, clientId, validators);
        }

        /// <summary>
        /// Needs HttpContext.Current with controller and action route values, because both are read
        /// first. A filter that is set and does not match returns true without registering or
        /// checking anything.
        /// </summary>
        protected bool Validate(string controllerName, string actionName, string property, string clientId, params ValidationValidatorBase[] validators)
        {
            string controller = HttpContext.Current.Request.RequestContext.RouteData.Values["controller"].ToString();
            string action = HttpContext.Current.Request.RequestContext.RouteData.Values["action"].ToString();

            if(!String.IsNullOrEmpty(controllerName) && controller != controllerName)
            {
                return true;
            }

            if (!String.IsNullOrEmpty(actionName) && action != actionName)
            {
                return true;
            }

            Type type = this.GetType();

            // The state is created on the first call and reused, so errors from every call on this
            // model gather in one state.
            if (this.ValidationState == null)
            {
                this.ValidationState = new ValidationState(this);
            }

            ValidationStateObject vObject = new ValidationStateObject(property, new List<ValidationValidatorBase>(validators));
            vObject.ClientId = clientId;

            // AddObject keeps the first entry for a property name, so a second call for the same
            // property keeps the first call's validator list and client id.
            this.ValidationState.AddObject(vObject);

            bool isValid = true;
            // This is reset for each validator, so for a dotted path every pass starts
            // walking from this object.
            object defaultObject = this;
            
            foreach (ValidationValidatorBase validator in validators)
            {
                defaultObject = this;
                // Example: for "Address.City", prop starts as Address on this type; the final step
                // sets defaultObject to this.Address and prop to City on Address's declared type,
                // so the value read is this.Address.City.
                string[] properties = property.Split('.');
                PropertyInfo prop = type.GetProperty(properties[0], BindingFlags.Instance | BindingFlags.Public);

                for(int i = 1; i < properties.Length - 1; i++)
                {
                    if(prop != null)
                    {
                        // Once a step yields null, later steps keep resolving properties by
                        // declared type but stop reading values.
                        if (defaultObject != null)
                            defaultObject = prop.GetValue(defaultObject);
                        prop = prop.PropertyType.GetProperty(properties[i], BindingFlags.Instance | BindingFlags.Public);
                    }
                }

                if (properties.Length > 1)
                {
                    if (defaultObject != null)
                        defaultObject = prop.GetValue(defaultObject);
                    prop = prop.PropertyType.GetProperty(properties[properties.Length - 1], BindingFlags.Instance | BindingFlags.Public);
                }

                // If the last name matches no public instance property, prop is null and this
                // validator is skipped without an error.
                if (prop != null)
                {
                    MethodInfo methodInfo = validator.GetType().GetMethod("Validate", BindingFlags.Instance | BindingFlags.Public).MakeGenericMethod(prop.PropertyType);

                    if (defaultObject != null)
                    {
                        object value = prop.GetValue(defaultObject);
                        object error = methodInfo.Invoke(validator, new object[] { value });

                        if (error != null)
                        {
                            isValid = false;
                            this.ValidationState.AddValidationError(property, validator, error.ToString());
                        }
                    }
                    else if(validator is Requiered)
                    {
                        // When an object on the path is null, the value cannot be read; only a
                        // Requiered validator then records its error, and the others pass.
                        isValid = false;
                        this.ValidationState.AddValidationError(property, validator, validator.GetErrorMessage());
                    }
                }
            }
            
            this.ValidationState.IsValidated = true;

            return isValid;
        }

        /// <summary>
        /// Uses a state with no model and runs each validator with T directly. If any validator
        /// fails, returns the script named "v" plus propertyName; otherwise returns an empty
        /// string.
        /// </summary>
        public static string ValidateValue<T>(object value, string propertyName, ValidationValidatorBase[] validators, string clientId)
        {
            bool isValid = true;

            ValidationState validationState = new ValidationState(null);
            ValidationStateObject vObject = new ValidationStateObject(propertyName, new List<ValidationValidatorBase>(validators));
            vObject.ClientId = clientId;

            validationState.AddObject(vObject);

            foreach (ValidationValidatorBase validator in validators)
            {
                string error = validator.Validate<T>(value);

                if (!String.IsNullOrEmpty(error))
                {
                    isValid = false;
                    validationState.AddValidationError(propertyName, validator, error);
                }
            }

            if (!isValid)
            {
                return validationState.GetClientScript("v" + propertyName);
            }

            return "";
        }
    }
}
