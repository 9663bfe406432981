/*
 * Gives load balancers and probes anonymous endpoints, one per HTTP verb. Each answers 200 with
 * either a fixed true or the echoed parameter, and none touches any service or state.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;

namespace RestApi.Controllers
{
    /// <summary>
    /// The named CORS policy AnyGET applies to every action. Routes sit at LoadBalancer/... without
    /// the api prefix.
    /// </summary>
    [EnableCors("AnyGET")]
    [Route("[controller]")]
    public class LoadBalancerController : Controller
    {
        [AllowAnonymous]
        [Route("Test")]
        [HttpGet]
        public IActionResult Test()
        {
            return Ok(true);
        }

        [AllowAnonymous]
        [Route("TestGet")]
        [HttpGet]
        public IActionResult TestGet()
        {
            return Ok(true);
        }

        /// <summary>
        /// With no FromBody attribute and no ApiController attribute, body binds from form, route
        /// or query values such as ?body=x rather than from the raw request body. A missing value
        /// binds as null.
        /// </summary>
        [AllowAnonymous]
        [Route("TestPost")]
        [HttpPost]
        public IActionResult TestPost(string body)
        {
            return Ok(body);
        }

        [AllowAnonymous]
        [Route("TestPut")]
        [HttpPut]
        public IActionResult TestPut(string body)
        {
            return Ok(body);
        }

        [AllowAnonymous]
        [Route("TestPatch")]
        [HttpPatch]
        public IActionResult TestPatch(string body)
        {
            return Ok(body);
        }

        [AllowAnonymous]
        [Route("TestDelete")]
        [HttpDelete]
        public IActionResult TestDelete()
        {
            return Ok(true);
        }

        [AllowAnonymous]
        [Route("TestHead")]
        [HttpHead]
        public IActionResult TestHead()
        {
            return Ok(true);
        }

        [AllowAnonymous]
        [Route("TestOptions")]
        [HttpOptions]
        public IActionResult TestOptions()
        {
            return Ok(true);
        }
    }
}
