/*
 * Collects validation results for one model. Each ValidationStateObject holds a property name, its
 * validators and an error flag, and AddValidationError stores failure messages on them.
 * GetClientScript then writes the whole state as a JavaScript object literal inside a script tag
 * for the page. IsValid starts true and only ever becomes false.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace LanreVex_Data.ModelValidation
{
    public class ValidationState
    {
        List<ValidationStateObject> _objects = new List<ValidationStateObject>();
        object _model;
        bool _isValid = true;
        bool _isValidated;

        public bool IsValidated
        {
            get { return _isValidated; }
            internal set { _isValidated = value; }
        }

        public List<ValidationStateObject> Objects
        {
            get { return _objects; }
        }

        public bool IsValid
        {
            get { return _isValid; }
        }

        public object Model
        {
            get { return _model; }
        }

        public ValidationState(object model)
        {
            _model = model;
        }

        /// <summary>
        /// The first object added for a property name wins; later ones with the same name are
        /// dropped, together with their validators and client id.
        /// </summary>
        public void AddObject(ValidationStateObject obj)
        {
            foreach (ValidationStateObject o in _objects)
            {
                if (o.PropertyName == obj.PropertyName)
                {
                    return;
                }
            }

            _objects.Add(obj);
        }

        /// <summary>
        /// Finds the property, then the first validator of the same class name, and stores the
        /// message there; if no validator of that class is listed, the passed validator is appended
        /// with the message. A property name that was never added records nothing and leaves
        /// IsValid unchanged.
        /// </summary>
        public void AddValidationError(string propertyName, ValidationValidatorBase validator, string errorMessage)
        {
            foreach (ValidationStateObject o in _objects)
            {
                if (o.PropertyName == propertyName)
                {
                    foreach (ValidationValidatorBase v in o.Validators)
                    {
                        // Matching is by type name, so two validators of one class on a property
                        // share one message slot, the first one in the list.
                        if (v.GetType().Name == validator.GetType().Name)
                        {
                            v.ErrorMessage = errorMessage;
                            o.IsError = true;
                            _isValid = false;
                            return;
                        }
                    }

                    o.IsError = true;
                    _isValid = false;
                    validator.ErrorMessage = errorMessage;
                    o.Validators.Add(validator);
                }
            }
        }

        /// <summary>
        /// The script name comes from id when given, else "v" plus the model's type name plus
        /// "Validation" (a Customer model gives vCustomerValidation), else vModelValidation.
        /// </summary>
        public string GetClientScript(string id = null)
        {
            string name = "vModelValidation";
            
            if (_model != null)
            {
                name = "v" + _model.GetType().Name + "Validation";
            }

            if (!String.IsNullOrEmpty(id))
            {
                name = id;
            }
            
            string objects = "";

            foreach (ValidationStateObject o in _objects)
            {
                // A null client id is replaced in the stored object itself, not only in the
                // output.
                if (o.ClientId == null)
                {
                    o.ClientId = "";
                }

                string errorMessage = "";
                string validatorType = "";

                // Only one validator's type and message are sent for each property: the first one
                // with a message, or the first validator when none has a message.
                if (o.Validators.Count > 0)
                {
                    errorMessage = o.Validators[0].ErrorMessage;
                    validatorType = o.Validators[0].GetType().Name;

                    foreach (ValidationValidatorBase v in o.Validators)
                    {
                        if (!String.IsNullOrEmpty(v.ErrorMessage))
                        {
                            errorMessage = v.ErrorMessage;
                            validatorType = v.GetType().Name;
                            break;
                        }
                    }
                }

                objects += "{validatorType: '" + validatorType + "', property: '" + o.PropertyName + "', isError: " + o.IsError.ToString().ToLower() + ", errorMessage: '" + errorMessage + "', clientId: '" + o.ClientId + "'},";
            }

            // Removes the trailing comma left by the loop.
            if (!String.IsNullOrEmpty(objects))
            {
                objects = objects.Substring(0, objects.Length - 1);
            }

            string script = "{ name: '" + name + "', isValid: " + _isValid.ToString().ToLower() + ", objects: [" + objects + "] }";
            string retScript = null;

            // When the request has IsPartialPostback set to "true", the script gets a marker
            // prefix and runs at once; otherwise it runs in a jQuery document-ready handler.
            // Without an HttpContext the ready form is used.
            if(HttpContext.Current != null && HttpContext.Current.Request["IsPartialPostback"] == "true")
            {
                retScript = "<script type=\"text/javascript\">var " + name + " = new telbevia.dlValidation(" + script + ")</script>";
                retScript = "MODELVALIDATIONSTATE:" + retScript;
            }
            else
            {
                retScript = "<script type=\"text/javascript\">$(document).ready(function() { var " + name + " = new telbevia.dlValidation(" + script + ") })</script>";
            }

            return retScript;
        }
    }
}
