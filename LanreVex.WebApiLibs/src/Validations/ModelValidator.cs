/*
 * Fluent wrapper that binds one model so checks can be chained, as in
 * ModelValidator.ForModel(user).Required("Name").MinLength("Name", 3). Each method runs the
 * matching BaseValidator check on the stored model and returns this, discarding the bool. Every
 * check in the chain therefore runs even after a failure. Outcomes are read afterwards from
 * IsInvalid and ValidationMessages.
 */
using System;

namespace LanreVex.WebApiLibs.Validations;

public class ModelValidator : BaseValidator
{
    private readonly object model;

    public ModelValidator(object model)
    {
        this.model = model;
    }

    public static ModelValidator ForModel(object model)
    {
        return new ModelValidator(model);
    }

    /// <summary>
    /// Exposes the protected base Required publicly; the base overload that takes a model stays
    /// separate by signature.
    /// </summary>
    public ModelValidator Required(string propertyName)
    {
        base.Required(model, propertyName);
        return this;
    }

    public ModelValidator Positive(string propertyName)
    {
        base.Positive(model, propertyName);
        return this;
    }

    public ModelValidator MinLength(string propertyName, int minLength)
    {
        base.MinLength(model, propertyName, minLength);
        return this;
    }

    public ModelValidator Match(string propertyName, string value)
    {
        base.Match(model, propertyName, value);
        return this;
    }

    public ModelValidator NotEqual(string propertyName, string value)
    {
        base.NotEqual(model, propertyName, value);
        return this;
    }

    public ModelValidator NotEqual(string propertyName, int value)
    {
        base.NotEqual(model, propertyName, value);
        return this;
    }

    public ModelValidator NotEqual(string propertyName, DateTime value)
    {
        base.NotEqual(model, propertyName, value);
        return this;
    }

    public ModelValidator BeforeThan(string propertyName, DateTime? value)
    {
        base.BeforeThan(model, propertyName, value);
        return this;
    }

    public ModelValidator AfterThan(string propertyName, DateTime? value)
    {
        base.AfterThan(model, propertyName, value);
        return this;
    }
}
