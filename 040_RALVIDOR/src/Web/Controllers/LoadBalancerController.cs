/*
 * Answers an anonymous GET on LoadBalancer/Test with status 200 and the body true, under the
 * AnyGET CORS policy, without calling any service or reading session.
 */
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.Web.Services.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;

namespace Web.Controllers
{
    [EnableCors("AnyGET")]
    [Route("[controller]")]
    public class LoadBalancerController : Controller
    {

        [Route("Test")]
        [HttpGet]
        [AllowAnonymous]
        public IActionResult Test()
        {
            return Ok(true);
        }

    }
}
