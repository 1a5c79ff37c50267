/*
 * Request shape with a Keywords string and integer Start and Length values; no validation
 * attributes are applied.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using LanreVex.WebApi.Contracts.Enums;
using static SELTATIX.Contracts.Enums.Localization;
using LanreVex.WFApi.Contracts;

namespace LanreVex.WebApi.Controllers.Poc
{
    public class PocBasePaginatedRequestDto
    {
        public string Keywords { get; set; }
        
        public int Length { get; set; }
        public int Start { get; set; }
    }
}
