/*
 * Sends a worker's list of jobs for saving; Jobs starts as an empty list, not null.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2;

public class EmployeeJobSaveRequest
{
    public string Worker { get; set; } = string.Empty;

    public List<EmployeeJob> Jobs { get; set; } = new List<EmployeeJob>();
}
