/*
 * Plain data holder for a nullable int Poz and a nullable double Result.
 */
namespace LanreVex.WebApiDomain.ProcedureModels
{
    public class CheckMaxDailyAllowResult
    {
        public int? Poz { get; set; }
        public double? Result { get; set; }

    }
}
