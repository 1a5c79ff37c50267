/*
 * Inspection type codes; only medical examination, code 1, is defined.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public static class SetInspectTypes
    {
        public const string MedicalExamination = "1";
    }
}
