/*
 * Success flag plus an error list that starts null.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class GenericResponse
    {
        public bool Success { get; set; }
        public List<string> Errors { get; set; }
    }
}
