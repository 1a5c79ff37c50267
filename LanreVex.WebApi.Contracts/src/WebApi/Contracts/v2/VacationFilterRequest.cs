/*
 * Adds vacation filters to the paged request it extends: year, employees, departments, working
 * places and statuses. Each list starts empty.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2;

public class VacationFilterRequest : PagedRequest
{
    #region Private variables

    private List<string> _employees = new List<string>();

    #endregion

    #region Getters and Setters

    public int Year { get; set; }
    public List<string> Employees 
    {
        get
        {
            return _employees;
        }
        set
        {
            // The setter stores the given list as is, so assigning null replaces the empty
            // default.
            _employees = value;
        }
    }
    public List<string> Departments { get; set; } = new List<string>();
    public List<string> WorkingPlaces { get; set; } = new List<string>();
    public List<string> WorkingStatuses { get; set; } = new List<string>();

    #endregion
}
