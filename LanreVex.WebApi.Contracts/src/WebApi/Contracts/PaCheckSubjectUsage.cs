/*
 * Carries a subject id and a type with the IsUsed answer.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaCheckSubjectUsage
    {
        public string SubjectId { get; set; }

        public string Type { get; set; }

        public bool IsUsed { get; set; }
    }
}
