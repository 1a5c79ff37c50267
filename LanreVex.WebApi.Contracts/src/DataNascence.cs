/*
 * Declares two response shapes with identical fields, a success flag and one Errors string, at
 * global scope outside any namespace.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Web;
using LanreVex.WebApi.Contracts;
using LanreVex.Contracts.v2;

public class WorkPlaceCashResponse
{
    public bool IsSuccessful { get; set; }
    public string Errors { get; set; }
}
public class WorkPlaceRegistrationResponse
{
    public bool IsSuccessful { get; set; }
    public string Errors { get; set; }
}
