/*
 * Four non-nullable double amounts, each 0.0 until set, with the same shape as
 * GetExciseFunctionResponse.
 */
namespace LanreVex.WebApiDomain.ProcedureModels
{
    public class Excise
    {

                    public double AnIncBase { get; set; }
                    public double AnNotIncBase { get; set; }
                    public double AnIncBaseP { get; set; }
                    public double AnNotIncBaseP { get; set; }

        }
        
    
}
