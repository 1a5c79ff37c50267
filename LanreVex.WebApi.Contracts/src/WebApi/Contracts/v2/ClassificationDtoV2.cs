/*
 * Classification item with nullable ValidValue; ValidType starts as an empty string rather than
 * null.
 */
using LanreVex.WebApi.Contracts.Enums;

namespace LanreVex.WebApi.Contracts.v2
{
    public class ClassificationDtoV2
    {
        public int Id { get; set; }
        public string Type { get; set; }
        public string TypeDesc { get; set; }
        public int? ValidValue { get; set; }
        public string ValidType { get; set; } = string.Empty;
    }
}
