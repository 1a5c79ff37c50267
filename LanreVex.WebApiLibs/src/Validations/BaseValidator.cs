/*
 * Base class for reflection-driven property checks that record failures as message codes. Each
 * check reads the named public property through GetValue and compares it. On failure it calls
 * AddValidationMessage and returns false. Failures build up across calls in ValidationMessages,
 * which stays null until the first one, and IsInvalid reports whether any were recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace LanreVex.WebApiLibs.Validations;

public abstract class BaseValidator
{
    public bool IsInvalid => ValidationMessages != null && ValidationMessages.Count() > 0;

    public IList<ValidationMessage> ValidationMessages { get; private set; }

    public void AddValidationMessage(string propertyName, string message)
    {
        if (ValidationMessages == null)
        {
            ValidationMessages = new List<ValidationMessage>();
        }

        // Messages are grouped by exact property name, so two failures on Name give one entry
        // whose Errors holds both codes.
        var validationMessage = ValidationMessages.Where(q => q.PropertyName == propertyName).FirstOrDefault();
        if (validationMessage == null)
        {
            validationMessage = new ValidationMessage { PropertyName = propertyName, Errors = new List<string>() };
            ValidationMessages.Add(validationMessage);
        }
        validationMessage.Errors.Add(message);
    }

    protected bool Required(object model, string propertyName)
    {
        var val = GetValue(model, propertyName);

        // Counts as missing: a null value or absent property, an int of zero or below, blank text,
        // a default DateTime, or an empty sequence of reference-type elements; a List<int> is not
        // matched by the sequence test.
        if (val == null || (val is int && (int)val <= 0) || (val is string && string.IsNullOrWhiteSpace((string)val) || (val is DateTime && (DateTime)val == default(DateTime)) || (val is IEnumerable<object> && ((IEnumerable<object>)val).Count() == 0)))
        {
            AddValidationMessage(propertyName, ValidationMessageCode.Required);
            return false;
        }
        return true;
    }

    public bool MinLength(object model, string propertyName, int minLength)
    {
        var val = (string)GetValue(model, propertyName);

        // Blank text fails whatever minLength is; the code is suffixed with the limit, so
        // minLength 3 records "minLength3".
        if (string.IsNullOrWhiteSpace(val) || val.Trim().Length < minLength)
        {
            AddValidationMessage(propertyName, $"{ValidationMessageCode.MinLength}{minLength}");
            return false;
        }
        return true;
    }

    public bool Match(object model, string propertyName, string value)
    {
        var val = (string)GetValue(model, propertyName);

        // Ordinal, case-sensitive comparison, in which null equals only null.
        if (val != value)
        {
            AddValidationMessage(propertyName, ValidationMessageCode.NotMatch);
            return false;
        }
        return true;
    }

    protected bool Positive(object model, string propertyName)
    {
        // Unboxing requires the property to exist and hold an int; zero passes.
        var val = (int)GetValue(model, propertyName);

        if (val < 0)
        {
            AddValidationMessage(propertyName, ValidationMessageCode.MustBePositive);
            return false;
        }
        return true;
    }
    public bool NotEqual(object model, string propertyName, string value)
    {
        var val = (string)GetValue(model, propertyName);

        // Equal values fail as AlreadyExists; this overload ignores case, so "abc" clashes with
        // "ABC".
        if (string.Equals(val, value, StringComparison.OrdinalIgnoreCase))
        {
            AddValidationMessage(propertyName, ValidationMessageCode.AlreadyExists);
            return false;
        }
        return true;
    }

    public bool NotEqual(object model, string propertyName, int value)
    {
        var val = (int)GetValue(model, propertyName);

        if (val == value)
        {
            AddValidationMessage(propertyName, ValidationMessageCode.AlreadyExists);
            return false;
        }
        return true;
    }

    public bool NotEqual(object model, string propertyName, DateTime value)
    {
        var val = (DateTime)GetValue(model, propertyName);

        if (val == value)
        {
            AddValidationMessage(propertyName, ValidationMessageCode.AlreadyExists);
            return false;
        }
        return true;
    }

    public bool BeforeThan(object model, string propertyName, DateTime? value)
    {
        var val = (DateTime)GetValue(model, propertyName);

        // Passes only when a bound is given and the property is not earlier than it; equal values
        // pass.
        if (!value.HasValue || val < value.Value)
        {
            AddValidationMessage(propertyName, ValidationMessageCode.BeforeThen);
            return false;
        }
        return true;
    }

    public bool AfterThan(object model, string propertyName, DateTime? value)
    {
        var val = (DateTime)GetValue(model, propertyName);

        // Passes only when a bound is given and the property is not later than it.
        if (!value.HasValue || val > value.Value)
        {
            AddValidationMessage(propertyName, ValidationMessageCode.AfterThen);
            return false;
        }
        return true;
    }

    protected object GetValue(object model, string propertyName)
    {
        // Looks up public properties by exact, case-sensitive name; a null model or an unknown
        // name gives null.
        var prop = model?.GetType()?.GetProperties()?.Where(q => q.Name == propertyName).FirstOrDefault();
        if (prop == null)
        {
            return null;
        }

        return prop.GetValue(model);
    }
}
