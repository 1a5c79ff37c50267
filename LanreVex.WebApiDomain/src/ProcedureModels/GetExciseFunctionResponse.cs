/*
 * Same four double properties as Excise, with no conversion defined between the two types; unset
 * values stay 0.0.
 */
namespace LanreVex.WebApiDomain.ProcedureModels
{
    public class GetExciseFunctionResponse
    {
            public double AnIncBase { get; set; }
            public double AnNotIncBase { get; set; }
            public double AnIncBaseP { get; set; }
            public double AnNotIncBaseP { get; set; }
        
    }
}
