/*
 * Holds the inspection type code for medical examinations.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public static class SetInspectTypes
    {
        public const string MedicalExamination = "1";
    }
}
