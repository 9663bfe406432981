/*
 * Gives load balancers an anonymous health probe: GET /LoadBalancer/Test answers 200 with body
 * true, under the AnyGET CORS policy.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace PlatformHealth.LoggingService.Controllers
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
