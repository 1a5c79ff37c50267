/*
 * Worker, contact and chosen leaders for a new request; SelectedLeaders starts empty.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2;

public class NewRequestModalData
{
    public string? Worker { get; set; }
    public string? WorkerContact { get; set; }
    public List<string>? SelectedLeaders { get; set; } = new List<string>();
}
