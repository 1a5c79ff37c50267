/*
 * Exposes one authenticated GET endpoint that returns, as a plain string, whatever
 * IAionService.getEncParameter produces, with no further processing here.
 */
using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex.BackOffice.Services.Interfaces;

namespace LanreVex.BackOffice.Controllers
{
    [Authorize]
    public class AionController : Controller
    {
        private readonly IAionService _aionService;

        public AionController(IAionService aionService)
        {
            _aionService = aionService;
        }

        [HttpGet]
        public Task<string> GetEncParameter()
        {
            return _aionService.getEncParameter();
        }
    }
}
