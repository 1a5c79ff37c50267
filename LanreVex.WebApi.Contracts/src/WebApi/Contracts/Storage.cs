/*
 * Describes one storage entry by URL, name, AnQid, Guid, optional LoginsQid, Identify value and
 * description.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class Storage
    {
        public string Url { get; set; }
        public string Name { get; set; }
        public int AnQid { get; set; }
        public Guid Guid { get; set; }
        public int? LoginsQid { get; set; }
        public string Identify { get; set; }
        public string Description { get; set; }
    }
}
