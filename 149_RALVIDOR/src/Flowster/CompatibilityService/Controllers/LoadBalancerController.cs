/*
 * Answers GET Test with HTTP 200 and true, even for anonymous callers, so a probe can confirm the
 * service responds.
 */
using System.Web.Http;

namespace RALVIDOR.Flowster.CompatibilityService.Controllers
{
    [Route("[controller]")]
    public class LoadBalancerController : ApiController
    {
        [Route("Test")]
        [HttpGet,AllowAnonymous]
        public IHttpActionResult Test()
        {
            return Ok(true);
        }

    }
}
