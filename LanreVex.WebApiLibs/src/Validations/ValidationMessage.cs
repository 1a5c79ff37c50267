/*
 * One property's name and the message codes recorded against it.
 */
namespace LanreVex.WebApiLibs.Validations;
using System.Collections.Generic;

public class ValidationMessage
{
    public string PropertyName { get; set; }
    public IList<string> Errors { get; set; }
}
